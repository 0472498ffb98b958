/*
 * Localizes the tutorial's texts and exposes its panels to the step handler. Awake hides the whole
 * tutorial UI when DB records it as read. Start fills the child Text of each referenced object
 * from the localization dictionary, then copies four panel references into static fields.
 * TutorialHandlers.Next reads those fields to move between steps, so they are only usable after
 * this Start has run.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TutorialDisplay : MonoBehaviour 
{
	
	//Translation Section
	IDictionary dictionary;

	public GameObject vikhrTut,c8Tut,Gun2А42Tut;// Item title texts

	//Message Items
	public GameObject Tut01,Tut02,Tut03,Tut04,Tut05,Tut06,Tut07,Tuts;

	//Instructions
	public GameObject Instruction_01,Instruction_02;
	public GameObject Instruction_01_Text,Instruction_02_Text,Instruction_03_Text,Instruction_04_Text,Instruction_05_Text;

	//TutorialUI
	public GameObject TutorialUI;

	//Buttons
	public GameObject Next;
	//MAIN TUTORIAL COMPONENTS-------------------------------------------------------------
	public static GameObject TutsStatic;
	public static GameObject Instruction_01Static;
	public static GameObject Instruction_02Static;
	public static GameObject TutorialUIStatic;
	private void Awake()
	{
		// A value of 1 is what TutorialHandlers.Next writes after the last step, so a finished
		// tutorial is hidden here, before any Start runs.
		if(DB.IsTutorialRead==1)//If tutorial read file==true
		{
			TutorialUI.SetActive(false);
		}			
	}

	void Start()
	{
		SetValues();

		// The statics hold the objects of whichever instance assigned them last, and
		// TutorialHandlers reaches the panels only through them.
		TutsStatic=Tuts;
		Instruction_01Static=Instruction_01;
		Instruction_02Static=Instruction_02;
		TutorialUIStatic=TutorialUI;
	}

	private void SetValues()
	{
		// Each key matches the name of the field it fills, and GetComponentInChildren returns the
		// first Text found on the object or its children.
		dictionary = Localization.Dictionary();
		vikhrTut.GetComponentInChildren<Text>().text=dictionary["vikhrTut"].ToString();
		c8Tut.GetComponentInChildren<Text>().text=dictionary["c8Tut"].ToString();
		Gun2А42Tut.GetComponentInChildren<Text>().text=dictionary["Gun2А42Tut"].ToString();

		Tut01.GetComponentInChildren<Text>().text=dictionary["Tut01"].ToString();
		Tut02.GetComponentInChildren<Text>().text=dictionary["Tut02"].ToString();
		Tut03.GetComponentInChildren<Text>().text=dictionary["Tut03"].ToString();
		Tut04.GetComponentInChildren<Text>().text=dictionary["Tut04"].ToString();
		Tut05.GetComponentInChildren<Text>().text=dictionary["Tut05"].ToString();
		Tut06.GetComponentInChildren<Text>().text=dictionary["Tut06"].ToString();
		Tut07.GetComponentInChildren<Text>().text=dictionary["Tut07"].ToString();

		Instruction_01_Text.GetComponentInChildren<Text>().text=dictionary["Instruction_01_Text"].ToString();
		Instruction_02_Text.GetComponentInChildren<Text>().text=dictionary["Instruction_02_Text"].ToString();
		Instruction_03_Text.GetComponentInChildren<Text>().text=dictionary["Instruction_03_Text"].ToString();
		Instruction_04_Text.GetComponentInChildren<Text>().text=dictionary["Instruction_04_Text"].ToString();
		Instruction_05_Text.GetComponentInChildren<Text>().text=dictionary["Instruction_05_Text"].ToString();
		Next.GetComponentInChildren<Text>().text=dictionary["Next"].ToString();
	}
}
