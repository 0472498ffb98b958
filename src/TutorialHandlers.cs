/*
 * Advances the tutorial one panel per Next call, using the panels that TutorialDisplay published
 * in static fields.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.UI;
public class TutorialHandlers : MonoBehaviour 
{
	public void Next()
	{
		if(TutorialDisplay.TutsStatic.activeSelf)
		{
			TutorialDisplay.TutsStatic.SetActive(false);
			TutorialDisplay.Instruction_01Static.SetActive(true);
		}else
		if(TutorialDisplay.Instruction_01Static.activeSelf)
		{
			TutorialDisplay.Instruction_01Static.SetActive(false);
			TutorialDisplay.Instruction_02Static.SetActive(true);
		}else
		if(TutorialDisplay.Instruction_02Static.activeSelf)
		{
			// On the last step this hides the whole UI and sets the flag that
			// TutorialDisplay.Awake checks.
			TutorialDisplay.TutorialUIStatic.SetActive(false);
			DB.IsTutorialRead=1;
		}
	}
}
