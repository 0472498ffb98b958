/*
 * Main-menu view that holds the UI references set in the inspector and copies several of them into
 * static fields in Awake, so the main-menu Handlers can reach them without a reference. Awake also
 * opens the language picker on first start. Start then calls SetValues, which loads the
 * localization dictionary, writes the translated labels and fills the resource counters from DB.
 * SetValues must run before SetMissionDescriptionAndTitle, because that method reads the
 * dictionary. It is called again after a language change to relabel the menu. LateUpdate refreshes
 * the money field and the ad-video status every frame.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


namespace MainMenuUIComponents
{
	public class Display : MonoBehaviour 
	{		
		//Translation Section
		IDictionary dictionary;

		//Button texts
		public GameObject PlayButton;
		public GameObject ProfileButton;	
		public GameObject WeaponButton;		
		public GameObject PurchasesButton;	
		public GameObject SettingsButton;
		public GameObject ExitButton;

		//NEW Menu Titles
		public GameObject PlayMenuTitle;
		public GameObject ProfileMenuTitle;
		public GameObject WeaponMenuTitle;
		public GameObject PurchasesMenuTitle;
		public GameObject SettingsMenuTitle;

		//Language Selection
		public GameObject LanguageSelection;
		public static GameObject LanguageSelectionStatic;
		
		//MONEY-DISPLAY-FIELD
		public GameObject MoneyDisplayField;
		/// <summary>
		/// Copied from DB.Money once in Awake; the on-screen money text reads DB.Money directly, so
		/// this value is not updated after purchases.
		/// </summary>
		public static int MoneyValue;

		//Rsizable Levels scroll rect
		public ScrollRect LevelsScrollRect;
		public Slider LevelsScrollSlider;
		/// <summary>
		/// Set in Awake and null until it runs; if more than one Display exists, the last Awake to
		/// run decides which objects these point to.
		/// </summary>
		public static ScrollRect LevelsScrollRectStatic;
		public static Slider LevelsScrollSliderStatic;

		//Profile screen
		public RawImage UserAvatar;
		public Text UserNameValue;
		
		//MissionLoadingScreen
		public GameObject MissionLoadingScreen;
		/// <summary>
		/// Shown when a level is chosen; its progress bar fill is driven by the scene-loading
		/// coroutine.
		/// </summary>
		public static GameObject MissionLoadingScreenStatic;
		public GameObject ProgressBar;
		public static GameObject ProgressBarStatic;
		public Text MissionTitleText;
		public Text MissionDescriptionText;
		public Image ProgressBarFillImage;
		public static Image ProgressBarFillImageStatic;
		public Text InsufficientResourcesErrorText;
		public GameObject InsufficientResourcesErrorPanel;
		public static GameObject InsufficientResourcesErrorPanelStatic;

		//GunStore UI-----------------------
		//TEXT	
		public Text Item_2А42_count;
		public Text Item_C8_count;
		public Text Item_Vikhr_count;
		public Text Item_Health_count;
		public Text Item_Fuel_count;		
		//INPUT
		public InputField _2А42Input,C8Input,VikhrInput,HealthInput,FuelInput;
		//BUTTONS
		public Button _2А42PlusButton,C8PlusButton,VikhrPlusButton,HealthPlusButton,FuelPlusButton;
		/// <summary>
		/// Shown by the shop's BuyItem when money is short and hidden by
		/// LessMoneyNotificationClose.
		/// </summary>
		public GameObject LessMoneyNotification;
		public Text LessMoneyError;
		
		//Descriptions
		public Text _2А42Des,C8Des,VikhrDes,FuelDes,HealthDes;
		/// <summary>
		/// Info-panel texts, written by both SetValues and ReSetInfoPanel.
		/// </summary>
		public Text Health;
		public Text Oil;
		public Text _2А42;
		public Text C8;
		public Text Vikhr;

		public Text FreeText;
		/// <summary>
		/// Set to "Done" or "Loading..." every frame from the ad-video ready flag.
		/// </summary>
		public Text VideoLoadingText;

		/// <summary>
		/// Unity runs Awake on active objects before any Start, so these statics are assigned
		/// before other components use them in Start.
		/// </summary>
		private void Awake()
		{
			MoneyValue=DB.Money;//Выводит данные о деньгах в переменной MoneyValue
			LevelsScrollRectStatic=LevelsScrollRect;
			LevelsScrollSliderStatic=LevelsScrollSlider;
			MissionLoadingScreenStatic=MissionLoadingScreen;
			ProgressBarStatic=ProgressBar;
			InsufficientResourcesErrorPanelStatic=InsufficientResourcesErrorPanel;
			ProgressBarFillImageStatic=ProgressBarFillImage;
		    LanguageSelectionStatic=LanguageSelection;

			// A FirstStart value of 0 opens the language picker; the SetLenguage handler hides it
			// again and calls SetValues.
			if(DB.FirstStart == 0)//если при запуске игры меняем язык, то 
			{
				LanguageSelection.SetActive(true);
			}
			
		}

		private void LateUpdate()
		{
			// Refreshed every frame, so a purchase shows up without an explicit refresh call.
			SetDynamicTextValue();

				if(UnityAdd.IsUnityAddVideoReady)
				{
				VideoLoadingText.text="Done";
				}
			else{
				  VideoLoadingText.text="Loading...";						  
				}
		}

		void Start () 
		{
			SetValues();
		}
	
		public void SetValues()
		{
			print(DB.Language);
			// Fetched again on every call, so a call after DB.Language changes uses the new
			// language.
			dictionary = Localization.Dictionary();
			//UPPER BUTTONS
			PlayButton.GetComponentInChildren<Text>().text=dictionary["Play"].ToString();
			ProfileButton.GetComponentInChildren<Text>().text=dictionary["Profile"].ToString();
			WeaponButton.GetComponentInChildren<Text>().text=dictionary["Weapon"].ToString();
			PurchasesButton.GetComponentInChildren<Text>().text=dictionary["Purchases"].ToString();
			SettingsButton.GetComponentInChildren<Text>().text=dictionary["Settings"].ToString();	
			//MENU TITLES
			PlayMenuTitle.GetComponentInChildren<Text>().text=dictionary["PlayMenuTitle"].ToString();
			ProfileMenuTitle.GetComponentInChildren<Text>().text=dictionary["ProfileMenuTitle"].ToString();
			WeaponMenuTitle.GetComponentInChildren<Text>().text=dictionary["WeaponMenuTitle"].ToString();
			PurchasesMenuTitle.GetComponentInChildren<Text>().text=dictionary["PurchasesMenuTitle"].ToString();
			SettingsMenuTitle.GetComponentInChildren<Text>().text=dictionary["SettingsMenuTitle"].ToString();
			
			Health.text=DB.Health.ToString() + " %";
			Oil.text=DB.Fuel.ToString() + " %";
			// These caps, 460, 40 and 12, match the purchase limits used in BuyItem.
			_2А42.text=DB.Gun2А42Bullets.ToString() + " / 460";
			C8.text=DB.C8Bullets.ToString() + " / 40";
			Vikhr.text=DB.VikhrBullets.ToString() + " / 12";			
			LessMoneyError.text=dictionary["not_have_enough_money"].ToString();
			InsufficientResourcesErrorText.GetComponentInChildren<Text>().text=dictionary["InsufficientResourcesError"].ToString();
			
			//Descriptions
			_2А42Des.GetComponentInChildren<Text>().text=dictionary["Gun2А42"].ToString();
			C8Des.GetComponentInChildren<Text>().text=dictionary["C8"].ToString();
			VikhrDes.GetComponentInChildren<Text>().text=dictionary["Vikhr"].ToString();
			FuelDes.GetComponentInChildren<Text>().text=dictionary["Fuel"].ToString();
			HealthDes.GetComponentInChildren<Text>().text=dictionary["Health"].ToString();
			
			SetResourcesCount();//Ставит количество предметов в магазине.
		}
		
		//RESOURCES UI COUNT HolderText
		public void SetResourcesCount()
		{						
			// Each counter shows the owned amount against the maximum BuyItem allows, for example
			// 30 C8 shown as "30 / 40".
			Item_2А42_count.text=DB.Gun2А42Bullets.ToString() + " / 460";
			Item_C8_count.text=DB.C8Bullets.ToString() + " / 40";
			Item_Vikhr_count.text=DB.VikhrBullets.ToString() + " / 12";
			Item_Health_count.text=DB.Health.ToString() + " / 100";
			Item_Fuel_count.text=DB.Fuel.ToString() + " / 100";
		}
		
		//INFO PANEL
		public void ReSetInfoPanel()
		{
			// Repeats the info-panel part of SetValues without reloading the dictionary; BuyItem
			// calls it after every purchase attempt.
			Health.text=DB.Health.ToString() + " %";
			Oil.text=DB.Fuel.ToString() + " %";
			_2А42.text=DB.Gun2А42Bullets.ToString() + " / 460";
			C8.text=DB.C8Bullets.ToString() + " / 40";
			Vikhr.text=DB.VikhrBullets.ToString() + " / 12";
			
		}

		public void SetMoneyValue()
		{
			
		}

		/// <summary>
		/// Called through SendMessage from ShowMissionLoadingScreen. For id 3 it looks up the key
		/// "mission_3" for the description and writes the translated "Mission" followed by " 3" as
		/// the title.
		/// </summary>
		public void SetMissionDescriptionAndTitle(int PlayLevelId)
		{
			MissionDescriptionText.GetComponent<Text>().text=dictionary["mission_" + PlayLevelId].ToString();
			MissionTitleText.GetComponent<Text>().text=dictionary["Mission"].ToString() + " " + PlayLevelId;
		}

		
		//DYNAMIC TEXT VALUES
		private void SetDynamicTextValue()
		{
			// Rebuilt from DB.Money each frame, with padding spaces around the amount.
			MoneyDisplayField.GetComponentInChildren<Text>().text=" " + DB.Money + " $  ";//Устанавливаем денег
		}
	}
}
