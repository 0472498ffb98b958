using UnityEngine;
using UnityEngine.UI;

public class LevelIconManager : MonoBehaviour 
{
	
	public GameObject ClosedIcon;

	void Start () 
	{
		if(System.Convert.ToInt32(this.gameObject.name) <= App.CurrentLevel)//Если доступно уровней больше чем миссия
		{
			ClosedIcon.SetActive(false);//то убираем иконку закрытости
		}
		else//если  не достаточно 
		{
			GetComponent<Button>().enabled=false;//отключаем кнопку
		}
	}
}
