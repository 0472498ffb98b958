/*
 * Keeps the game's persistent player state in Unity PlayerPrefs behind static properties, next to
 * fixed shop prices held as plain static fields. The settings and profile properties read and
 * write their key on every access, so each value survives restarts and reads as 0 until it is
 * first written. The ammunition, fuel and health properties add a one-value cache: the first
 * nonzero read is kept in a private static field, and the matching setter writes to PlayerPrefs
 * and clears that field so the next get reloads. BuildList assembles a small fixed list of mission
 * records.
 */
using UnityEngine;
using System.Collections.Generic;


public class DB: MonoBehaviour
{
    #region Money Price

    /// <summary>
    /// Prices live only in memory and are never written to PlayerPrefs, so any change made at
    /// runtime is lost on the next launch and these starting values return.
    /// </summary>
    public static int Gun2А42BulletsPrice = 10;
    public static int C8BulletsPrice = 80;
    public static int VikhrBulletsPrice = 250;
    public static int FuelPrice = 5;
    public static int HealthPrice = 8;

    #endregion

        #region Workflow Config

        /// <summary>
        /// Is this is the first game session.
        /// </summary>
        public static int FirstStart
        {
            // Reads as 0 until something is stored, since PlayerPrefs.GetInt falls back to 0 for a
            // missing key, so 0 is the unset state here.
            set { PlayerPrefs.SetInt("FirstStart", value); }

            get { return PlayerPrefs.GetInt("FirstStart"); }
        }


        /// <summary>
        /// Current language
        /// </summary>
        public static string Language
        {
            set { PlayerPrefs.SetString("Language", value); }

            get { return PlayerPrefs.GetString("Language"); }
        }

        /// <summary>
        /// currently selected target on missiion
        /// </summary>
        public static string CurrentTargetName
        {
            set { PlayerPrefs.SetString("currentTargetName", value); }

            get { return PlayerPrefs.GetString("currentTargetName"); }
        }

        /// <summary>
        /// User see the starting instruction
        /// </summary>
        public static int IsTutorialRead
        {
            set { PlayerPrefs.SetInt("IsTutorialRead", value); }

            get { return PlayerPrefs.GetInt("IsTutorialRead"); }
        }

        #endregion

        #region Player Param	

        /// <summary>
        /// Player money	
        /// </summary>
        public static int Money
        {
            set { PlayerPrefs.SetInt("Money", value); }

            get { return PlayerPrefs.GetInt("Money"); }
        }


        public static int Sorties
        {
            set { PlayerPrefs.SetInt("Sorties", value); }

            get { return PlayerPrefs.GetInt("Sorties"); }
        }

        /// <summary>
        /// The key string is spelled exactly like the property, CurrenLevel, and any direct
        /// PlayerPrefs access to this value has to use the same spelling.
        /// </summary>
        public static int CurrenLevel
        {
            set { PlayerPrefs.SetInt("CurrenLevel", value); }

            get { return PlayerPrefs.GetInt("CurrenLevel"); }
        }

        /// <summary>
        /// CURRENT PLAYING LEVEL
        /// </summary>
        public static int PlayLevelId
        {
            set { PlayerPrefs.SetInt("PlayLevelId", value); }
            get { return PlayerPrefs.GetInt("PlayLevelId"); }
        }
        /// <summary>
        /// Short Buffer
        /// </summary>
        private static int Gun2А42BulletsBuffer;
        /// <summary>
        /// VALUE FOR PURCHASE.
        /// </summary>
        public static int Gun2А42Bullets
        {
            set
            {
                PlayerPrefs.SetInt("Gun2А42Bullets", value);
                // Clearing the cache after the write makes the next get reload from PlayerPrefs,
                // so a read after a set returns the new value instead of the old cached one.
                Gun2А42BulletsBuffer = 0;
            }

            get
            {
                // A cached 0 counts as empty, so a stored 0 is never cached and every read then
                // goes to PlayerPrefs. Example: a stored 120 is cached on the first get and
                // returned from memory afterwards, while a stored 0 is fetched on each get.
                if (! Gun2А42BulletsBuffer.Equals(0))
                {
                    return Gun2А42BulletsBuffer;
                }

                // The cache is filled only here and cleared only by this property's setter, so
                // while a nonzero value is cached, a write to the same key made directly through
                // PlayerPrefs is not seen.
                Gun2А42BulletsBuffer = PlayerPrefs.GetInt("Gun2А42Bullets");
                return PlayerPrefs.GetInt("Gun2А42Bullets");
            }
        }

        /// <summary>
        /// Short Buffer
        /// </summary>
        private static int C8BulletsBuffer;
        /// <summary>
        /// VALUE FOR PURCHASE.
        /// </summary>
        public static int C8Bullets
        {
            set
            {
                PlayerPrefs.SetInt("C8Bullets", value);
                C8BulletsBuffer = 0;
            }

            get
            {
                if (!C8BulletsBuffer.Equals(0))
                    {
                        return C8BulletsBuffer;
                    }

                C8BulletsBuffer = PlayerPrefs.GetInt("C8Bullets");
                return PlayerPrefs.GetInt("C8Bullets");
            }
        }

        /// <summary>
        /// Short Buffer
        /// </summary>
        private static int VikhrBulletsBuffer;
        /// <summary>
        /// VALUE FOR PURCHASE.
        /// </summary>
        public static int VikhrBullets
        {
            set
            {
                PlayerPrefs.SetInt("VikhrBullets", value);
                VikhrBulletsBuffer = 0;
            }

            get
            {
                if (!VikhrBulletsBuffer.Equals(0))
                {
                    return VikhrBulletsBuffer;
                }

                VikhrBulletsBuffer = PlayerPrefs.GetInt("VikhrBullets");
                return PlayerPrefs.GetInt("VikhrBullets");
            }
        }

        /// <summary>
        /// Short Buffer
        /// </summary>
        private static int FuelBuffer;
        /// <summary>
        /// FUEL FOR THE PLAYER
        /// </summary>
        public static int Fuel
        {
            set
            {
                PlayerPrefs.SetInt("Fuel", value);
                FuelBuffer = 0;
            }

            get
            {
                if (!FuelBuffer.Equals(0))
                {
                    return FuelBuffer;
                }

                FuelBuffer = PlayerPrefs.GetInt("Fuel");
                return PlayerPrefs.GetInt("Fuel");
            }
        }

        /// <summary>
        /// Short Buffer
        /// </summary>
        private static int HealthBuffer;
        /// <summary>
        /// health percent
        /// </summary>
        public static int Health
        {
            set
            {
                PlayerPrefs.SetInt("Health", value);
                HealthBuffer = 0;
            }

            get
            {
                if (!HealthBuffer.Equals(0))
                {
                    return HealthBuffer;
                }

                HealthBuffer = PlayerPrefs.GetInt("Health");
                return PlayerPrefs.GetInt("Health");
            }
        }
        #endregion


        /// <summary>
        /// Builds a new list on each call with two fixed entries, levels 1 and 2, titled Mission_01
        /// and Mission_02, and reads their completion flags from the PlayerPrefs key IsCompleted at
        /// the moment of the call.
        /// </summary>
        private static List<MissionsSaves> BuildList()
        {
            var missionList = new List<MissionsSaves>();
            missionList.Add(new MissionsSaves { CurrenLevel = 1, Title = "Mission_01", IsCompleted = PlayerPrefs.GetInt("IsCompleted") });
            missionList.Add(new MissionsSaves { CurrenLevel = 2, Title = "Mission_02", IsCompleted = PlayerPrefs.GetInt("IsCompleted") });

            return missionList;
        }



        /// <summary>
        /// Plain data record for one mission entry, holding its level number, title and an integer
        /// completion flag as returned by PlayerPrefs.GetInt.
        /// </summary>
        public class MissionsSaves
        {
            public int CurrenLevel { get; set; }
            public string Title { get; set; }
            public int IsCompleted { get; set; }
        }

    }
