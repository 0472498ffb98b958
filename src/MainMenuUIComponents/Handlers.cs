using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using UnityStandardAssets.CrossPlatformInput;
using System.Collections;

namespace MainMenuUIComponents
{
	public class Handlers : MonoBehaviour
	{
		public GameObject display;
		Display _display;

		public float timer = 0.15f;
		/// <summary>
		/// Static, so the last opened window is shared by every Handlers instance.
		/// </summary>
		private static Animator previousOpenWindowAnim;

		public static InputField CurrentField;

		private int maxItemCount;
		private string inputText;
		private int inputCount;
		private int canBuyCount;
		private int price;
		private int buyCount;

		public void Start()
		{
			_display=new Display();
		}
		public void Buy()
		{							
			Purchase.Buy(1);			
		}

		//Exit game
		public void Exit()
		{
			// Save runs before Quit so PlayerPrefs changes are written.
			PlayerPrefs.Save();
			Application.Quit();
		}			
		
		public void SetLenguage(int Id)
		{			
			   // Any Id other than 0 selects Russian.
			   if(Id.Equals(0))// если English
			   {
				DB.Language="EN";
			   }else
			   {
				DB.Language="RU";
			   }		

			display.GetComponent<Display>().LanguageSelection.SetActive(false);
			display.GetComponent<Display>().SetValues();
		}
		
		private bool IsPlus;
		private bool IsMinus;

		 /// <summary>
		 /// FixedUpdate repeats at a fixed timestep while a plus or minus button is held. Each call
		 /// lowers timer by 0.05, so from 0.15 the value changes only after three or four calls.
		 /// </summary>
		 void FixedUpdate()//Каждрый кадр вычитаем или прибавляем к полю ввода, если IsPlus=true(FixedUpdate, метод постоянно работает).
		  {
				if(IsPlus)
				{
					incrementField(CurrentField);			   
				}
				if(IsMinus)
				{
					decrementField(CurrentField);			   
				}
		  }


		//Levels
		public void ShowMissionLoadingScreen(int PlayLevelId)
		{
			DB.PlayLevelId=PlayLevelId;//DB Get Level Id
			Display.MissionLoadingScreenStatic.SetActive(true);
			// SendMessage finds the method by name, so renaming SetMissionDescriptionAndTitle
			// breaks this call.
			display.SendMessage("SetMissionDescriptionAndTitle",PlayLevelId);
		}			

		public void HideMissionLoadingScreen()
		{
			Display.MissionLoadingScreenStatic.SetActive(false);
			
			Display.InsufficientResourcesErrorPanelStatic.SetActive(false);//Hide textPanel
		}	


		public void StartLoadSceneAsync()
		{			
			// A mission starts only if both fuel and health are above 0.
			if(DB.Fuel>0 && DB.Health>0)//Если есть ресурсы на запуск миссии
			{     
					Display.ProgressBarStatic.SetActive(true);

					StartCoroutine(LoadSceneAsync());

					// The virtual axes are removed only when a load really starts; the error path
					// keeps them.
					CrossPlatformInputManager.UnRegisterVirtualAxis("Horizontal");
					CrossPlatformInputManager.UnRegisterVirtualAxis("Vertical");
			}else
            {
					Display.InsufficientResourcesErrorPanelStatic.SetActive(true);
			}
		}
		
		//Local Load
		public IEnumerator LoadSceneAsync()
		{
			AsyncOperation async=SceneManager.LoadSceneAsync("DesertMissions");
			while (!async.isDone)
			{
				Display.ProgressBarFillImageStatic.fillAmount=async.progress;
				yield return null;
			}
		}

		public void ShowWindows(Animator anim)
	  {
		// A different window collapses the previous one. Pressing the same window again flips its
		// own IsDisabled, so it closes.
		if(previousOpenWindowAnim!=null && previousOpenWindowAnim!= anim)//если есть окно, и не то что анимируем сейчас
		{
					previousOpenWindowAnim.SetBool("IsDisabled",true);//сворачиваем его					
		}

		if(anim.GetBool("IsDisabled")==true)//Если истина, то делаем ложным
			{					
					anim.SetBool("IsDisabled",false);
			}
		else	//Если ложь, то истинным
			  if(anim.GetBool("IsDisabled")==false)//Если панель отображается то
			   {									     
				   anim.SetBool("IsDisabled",true);
			   }

				previousOpenWindowAnim=anim;//предыдущая открытая панель = теперь открытая панель.
	   }
	   
		public void ShowTopButton()
		{
		}


		//This method controlls horizontal position of Levels panel.
	    public void ChangeLevelsScrollRectPos()
	    {
											
			  Display.LevelsScrollRectStatic.horizontalNormalizedPosition=Display.LevelsScrollSliderStatic.value;
		}

	
		public void BuyWarBond_1()
		{
			Purchase.Buy(1);			
		}

		 //GunSales------------------------
		    public void plusDown(InputField field)
			{
					CurrentField=field;//Присваем текущее выбранное поле в переменную окна
					IsPlus=true;									
			}
			public void plusUp()
			{
					IsPlus=false;				
			}
			 
			 public void minusDown(InputField field)
			{
					CurrentField=field;//Присваем текущее выбранное поле в переменную окна
					IsMinus=true;										
			}
			public void minusUp()
			{
					IsMinus=false;				
			}
			 
			 private void incrementField(InputField field)
			 {															 
						 // timer is shared by increment and decrement; holding both buttons drives
						 // both from one countdown.
						 timer-=0.05f;					 
					     if(field.text== string.Empty)
						 {
							 field.text="0";
						 }
						     if(timer<0)
								 {
									 int cVal= System.Convert.ToInt32(field.text)+1;
									 field.text=cVal.ToString();
									 timer=0.15f;
								 }
			 }

			 private void decrementField(InputField field)
			 {								
						 timer-=0.05f;	
						 if(field.text== string.Empty)
						 {
							 field.text="0";
						 }	
						 int cVal= System.Convert.ToInt32(field.text);//получаем текущее значение
						 // Decrement stops at 0. Increment has no upper limit here; BuyItem
						 // applies the cap.
						 if(timer<0 & cVal>0)//если значение, которое можно, а также >0, то
						 {
							 cVal=cVal-1;//вычисляем
						     field.text=cVal.ToString();//выводим в поле
						     timer=0.15f;//готовим таймер
						 }
			 }

			 public void SetItemsPrices(Text Item_price_text)
			 {
				 // CurrentField stays null until the first plus or minus press, and no price
				 // changes before that.
				 if(CurrentField!=null)
				   {
					// The price label is chosen by its GameObject name, so renaming those objects
					// stops their update. Example: 3 in the field at price 10 shows "30 $".
					if(Item_price_text.gameObject.name=="2А42_Price_Text")
					  {
					   Item_price_text.text=((System.Convert.ToInt32(CurrentField.text))*DB.Gun2А42BulletsPrice).ToString() + " $";
					  }	
					if(Item_price_text.gameObject.name=="C8_Price_Text")
					  {
					   Item_price_text.text=((System.Convert.ToInt32(CurrentField.text))*DB.C8BulletsPrice).ToString() + " $";
					  }	
					if(Item_price_text.gameObject.name=="Vikhr_Price_Text")
					  {
					   Item_price_text.text=((System.Convert.ToInt32(CurrentField.text))*DB.VikhrBulletsPrice).ToString() + " $";
					  }	  
					if(Item_price_text.gameObject.name=="Health_Price_Text")
					  {
					   Item_price_text.text=((System.Convert.ToInt32(CurrentField.text))*DB.HealthPrice).ToString() + " $";
					  }
					if(Item_price_text.gameObject.name=="Fuel_Price_Text")
					  {
					   Item_price_text.text=((System.Convert.ToInt32(CurrentField.text))*DB.FuelPrice).ToString() + " $";
					  }	
				   }
			 }

			 public void BuyItem(int ItemId)
			 {				 				 
				 switch (ItemId)
				 {
					 case 1:
					     inputText=display.GetComponent<Display>()._2А42Input.text;//получаем строку из поля ввода
						 if(inputText==string.Empty)//если нет то 0
						 {
							 inputText="0";
						 }
						 // Negative input counts as 0. The text must parse as an Int32; empty text
						 // is replaced by "0" first.
						 inputCount=System.Math.Max(0, System.Convert.ToInt32(inputText));//получаем текущее значение
						  // Example: cap 460, 400 held, input 100 gives buyCount 60 and leaves 40
						  // in the field; input 50 buys 50 and resets the field to "0".
						  canBuyCount=460 - DB.Gun2А42Bullets;//сколько максимально можно купить
						if(inputCount > canBuyCount)//если есть ограничения, значит обнуляем экран, оставляя разницу
						{
							buyCount=canBuyCount;
							// The field is rewritten before the money check, so it changes even
							// when the purchase is refused.
							display.GetComponent<Display>()._2А42Input.text=(inputCount-buyCount).ToString();
						}else
						{
							buyCount=inputCount;
							display.GetComponent<Display>()._2А42Input.text="0";
						}

						price=buyCount*DB.Gun2А42BulletsPrice;//вычисляем цену покупок
						// All or nothing: the whole buyCount is bought, or nothing is. A count
						// smaller than buyCount is never bought to fit the money.
						if(DB.Money>=price)//если у нас хватит денег, то пропускаем.
						{
							DB.Gun2А42Bullets+=buyCount;//прибавляем предметы
							DB.Money-=price;//убавляем деньги
							// A zero price, such as input 0 or a full stock, passes the money
							// check and changes nothing, with no sound.
							if(!price.Equals(0))//если покупка произведена и она не нулевая, то издаем звук покупки
							{
							  AudioManager.isBuy=true;
							}
						}else
						{
							display.GetComponent<Display>().LessMoneyNotification.SetActive(true);
							AudioManager.isError=true;
						}

						display.GetComponent<Display>().SetResourcesCount();
					 break;
					 
					 case 2:
					     inputText=display.GetComponent<Display>().C8Input.text;//получаем строку из поля ввода
						 if(inputText==string.Empty)//если нет то 0
						 {
							 inputText="0";
						 }
						 inputCount=System.Math.Max(0, System.Convert.ToInt32(inputText));//получаем текущее значение
						 canBuyCount=40 - DB.C8Bullets;
						if(inputCount > canBuyCount)//если есть ограничения, значит обнуляем экран, оставляя разницу
						{
							buyCount=canBuyCount;
							display.GetComponent<Display>().C8Input.text=(inputCount-buyCount).ToString();
						}else
						{
							buyCount=inputCount;
							display.GetComponent<Display>().C8Input.text="0";
						}

						price=buyCount*DB.C8BulletsPrice;//вычисляем цену покупок
						if(DB.Money>=price)//если у нас хватит денег, то пропускаем.
						{
							DB.C8Bullets+=buyCount;//прибавляем предметы
							DB.Money-=price;//убавляем деньги
							if(!price.Equals(0))//если покупка произведена и она не нулевая, то издаем звук покупки
							{
							  AudioManager.isBuy=true;
							}
						}else
						{
							display.GetComponent<Display>().LessMoneyNotification.SetActive(true);
							AudioManager.isError=true;
						}
						display.GetComponent<Display>().SetResourcesCount();
					 break;

					 case 3:
					     inputText=display.GetComponent<Display>().VikhrInput.text;//получаем строку из поля ввода
						 if(inputText==string.Empty)//если нет то 0
						 {
							 inputText="0";
						 }
						 inputCount=System.Math.Max(0, System.Convert.ToInt32(inputText));//получаем текущее значение
						 canBuyCount=12 - DB.VikhrBullets;
						if(inputCount > canBuyCount)//если есть ограничения, значит обнуляем экран, оставляя разницу
						{
							buyCount=canBuyCount;
							display.GetComponent<Display>().VikhrInput.text=(inputCount-buyCount).ToString();
						}else
						{
							buyCount=inputCount;
							display.GetComponent<Display>().VikhrInput.text="0";
						}

						price=buyCount*DB.VikhrBulletsPrice;//вычисляем цену покупок
						if(DB.Money>=price)//если у нас хватит денег, то пропускаем.
						{
							DB.VikhrBullets+=buyCount;//прибавляем предметы
							DB.Money-=price;//убавляем деньги
							if(!price.Equals(0))//если покупка произведена и она не нулевая, то издаем звук покупки
							{
							  AudioManager.isBuy=true;
							}
						}else
						{
							display.GetComponent<Display>().LessMoneyNotification.SetActive(true);
							AudioManager.isError=true;
						}
						display.GetComponent<Display>().SetResourcesCount();
					 break;

					 case 4:
					    inputText=display.GetComponent<Display>().HealthInput.text;//получаем строку из поля ввода
						 if(inputText==string.Empty)//если нет то 0
						 {
							 inputText="0";
						 }
						 inputCount=System.Math.Max(0, System.Convert.ToInt32(inputText));//получаем текущее значение
						 canBuyCount=100 - DB.Health;
						if(inputCount > canBuyCount)//если есть ограничения, значит обнуляем экран, оставляя разницу
						{
							buyCount=canBuyCount;
							display.GetComponent<Display>().HealthInput.text=(inputCount-buyCount).ToString();
						}else
						{
							buyCount=inputCount;
							display.GetComponent<Display>().HealthInput.text="0";
						}

						price=buyCount*DB.HealthPrice;//вычисляем цену покупок
						if(DB.Money>=price)//если у нас хватит денег, то пропускаем.
						{
							DB.Health+=buyCount;//прибавляем предметы
							DB.Money-=price;//убавляем деньги
							if(!price.Equals(0))//если покупка произведена и она не нулевая, то издаем звук покупки
							{
							  AudioManager.isBuy=true;
							}
						}else
						{
							display.GetComponent<Display>().LessMoneyNotification.SetActive(true);
							AudioManager.isError=true;
						}
						display.GetComponent<Display>().SetResourcesCount();
					 break;

					 case 5:
					    inputText=display.GetComponent<Display>().FuelInput.text;//получаем строку из поля ввода
						 if(inputText==string.Empty)//если нет то 0
						 {
							 inputText="0";
						 }
						 inputCount=System.Math.Max(0, System.Convert.ToInt32(inputText));//получаем текущее значение
						 canBuyCount=100 - DB.Fuel;
						if(inputCount > canBuyCount)//если есть ограничения, значит обнуляем экран, оставляя разницу
						{
							buyCount=canBuyCount;
							display.GetComponent<Display>().FuelInput.text=(inputCount-buyCount).ToString();
						}else
						{
							buyCount=inputCount;
							display.GetComponent<Display>().FuelInput.text="0";
						}

						price=buyCount*DB.FuelPrice;//вычисляем цену покупок
						if(DB.Money>=price)//если у нас хватит денег, то пропускаем.
						{
							DB.Fuel+=buyCount;//прибавляем предметы
							DB.Money-=price;//убавляем деньги
							if(!price.Equals(0))//если покупка произведена и она не нулевая, то издаем звук покупки
							{
							  AudioManager.isBuy=true;
							}
						}else
						{
							display.GetComponent<Display>().LessMoneyNotification.SetActive(true);
							AudioManager.isError=true;
						}
						display.GetComponent<Display>().SetResourcesCount();
					 break;
				 }

				   display.GetComponent<Display>().ReSetInfoPanel();
			 }

			 public void LessMoneyNotificationClose()
			 {
				 display.GetComponent<Display>().LessMoneyNotification.SetActive(false);
			 }
	}
}
