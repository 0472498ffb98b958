/*
 * Holds the mission scene's control panels and pause menu. Awake copies the panels into static
 * fields that other scripts reach, and Start loads the localization dictionary and labels the
 * pause-menu buttons. SetMissionPurpose writes the goal text, and ShowNotification opens the
 * result panel. ShowNotification reads the dictionary, so it needs Start to have run first.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace GameMenuUIComponents
{
	public class Display : MonoBehaviour
	{
		//Translation Section
		IDictionary dictionary;

		public GameObject Control, Weaponry, PauseMenu;
		public static GameObject ControlStatic, WeaponryStatic, PauseMenuStatic;
		public static bool IsHover;

		public GameObject MissionPurpose;
		public GameObject Notification;//панель результата миссии
		public GameObject LoadMainMenuButton, ResumeButton;

		private void Awake()
		{
			ControlStatic=Control;
			WeaponryStatic=Weaponry;
			PauseMenuStatic=PauseMenu;
			IsHover=false;
		}

		void Start()
		{
			dictionary = Localization.Dictionary();
			LoadMainMenuButton.GetComponentInChildren<Text>().text=dictionary["LoadMainMenuButton"].ToString();
			ResumeButton.GetComponentInChildren<Text>().text=dictionary["Resume"].ToString();
		}

		public void SetMissionPurpose(string purpose)
		{
			MissionPurpose.GetComponentInChildren<Text>().text=purpose;
		}

		public void ShowNotification(bool isSuccess)
		{
			Notification.SetActive(true);
			Notification.GetComponentInChildren<Text>().text=dictionary[isSuccess ? "mission_success_n" : "mission_unsuccess_n"].ToString();
		}
	}
}
