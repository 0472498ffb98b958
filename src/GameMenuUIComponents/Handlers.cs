/*
 * Button and touch callbacks for the in-game screen that turn UI presses into writes on static
 * state held by other classes: HelicopterController's control flags and engine force, the weapon
 * fire flags, the Display panels and App's game speed. Pause and Resume mirror each other step by
 * step, so a change to one needs the matching change in the other. Movement controls come as
 * Down/Up pairs, so a flag is true only while its button is held.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.UI;

namespace GameMenuUIComponents
{
	public class Handlers : MonoBehaviour
	{
		//Game Menu Handlers
		public void OpenMainMenu()
		{
			// Saves the helicopter's remaining fuel, converted to int, into DB before the scene is
			// left, so the main menu shows what is left after the flight.
			DB.Fuel=(int)HelicopterController.OpenLocalFuel;
			SceneManager.LoadScene("MainMenu");
			// Restores speed 1 because Pause sets it to 0; without this, a menu opened from the
			// pause screen would keep the game stopped.
			App.GameSpeed(1);
		}	

		public void CameraSwitcher()
		{
			CamersManager.CameraSwitcher();			
		}

		public void Pause()
		{
			App.GameSpeed(0);			
			AudioManager.isKA50Engine=false;

			Display.ControlStatic.SetActive(false);
			Display.WeaponryStatic.SetActive(false);
			Display.PauseMenuStatic.SetActive(true);

			CamersManager.BlurOn();
		}

		public void Resume()
		{
			App.GameSpeed(1);
			AudioManager.isKA50Engine=true;
			
			Display.ControlStatic.SetActive(true);
			Display.WeaponryStatic.SetActive(true);
			Display.PauseMenuStatic.SetActive(false);

			CamersManager.BlurOff();
		}
		
		public void EngineForceSlider()
		{
			//Слайдер отключен! Использовать Input Engine Force Value
			
		}

		public void AddForce()
		{
			// Each press raises engine force by one, up to 100, and only while fuel is above 1;
			// for example 99 with fuel 5 becomes 100, and a further press leaves it at 100.
			if(HelicopterController.EngineForceValue<100 & HelicopterController.OpenLocalFuel >1)//Если меньше 100 и есть топливо, то включается.
			{
				HelicopterController.EngineForceValue++;
			}
		}

		public void RemoveForce()
		{
			// Each press lowers engine force by one, and it never goes below 0.
			if(HelicopterController.EngineForceValue>0)
			{
				HelicopterController.EngineForceValue--;
			}
		}

		public void IsHoverChange()
		{
			Display.IsHover=!Display.IsHover;
		}

		/// <summary>
		/// Each Down handler sets its flag when the button is pressed and the matching Up handler
		/// clears it on release, so the helicopter turns or rolls only while the button is held.
		/// </summary>
		public void RightTurnDown(){HelicopterController.RightTurn=true;}
		public void RightTurnUp(){HelicopterController.RightTurn=false;}
		public void LeftTurnDown(){HelicopterController.LeftTurn=true;}
		public void LeftTurnUp(){HelicopterController.LeftTurn=false;}
		public void ForwardRollDown(){HelicopterController.ForwardRoll=true;}
		public void ForwardRollUp(){HelicopterController.ForwardRoll=false;}		
		public void BackRollDown(){HelicopterController.BackRoll=true;}
		public void BackRollUp(){HelicopterController.BackRoll=false;}

		public void Gun2A42Fire()
		{
			Gun2A42.IsFire=true;
		}

		public void Gun2A42StopFire()
		{
			Gun2A42.IsFire=false;
		}

		public void C8RocketsFire()
		{
			GunC8.IsRocketsFired=true;
		}
		
		public void VikhrFire()
		{
			Vikhr.IsRocketsFired=true;
		}

		public void VikhrFireUp()
		{
			Vikhr.IsRocketsFired=false;
		}
	}
}
