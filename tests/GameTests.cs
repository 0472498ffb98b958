/*
 * Plays the game from end to end through Host commands and checks the screen lines and saved
 * values. Play's constructor gives each test its own save file, zeroes the counters, restores
 * normal speed, silences output and starts the hangar. The helpers send commands, search the
 * Screen lines and start a mission. Tests run one at a time because the host, DB and the
 * controller's flags are static and shared. HangarTests cover the first start, levels, briefing,
 * shop and exit; MissionTests cover the tutorial, cockpit, flight, weapons, cameras, pause,
 * borders and mission success.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the start's scenes through Host, as a player types commands, on a new pilot's save.
public abstract class Play
{
    protected Play()
    {
        // A unique path for each test means every test starts on an empty save, so App's
        // first-start branch runs each time.
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "ka50-test-" + Guid.NewGuid() + ".json");
        DB.Gun2А42Bullets = DB.C8Bullets = DB.VikhrBullets = DB.Fuel = DB.Health = 0;//past DB's buffers
        // An earlier test may have ended paused, with timeScale at 0.
        Time.timeScale = 1;
        // Output is thrown away; tests read the game's state through Screen instead.
        Host.Out = TextWriter.Null;
        Host.Start();
    }

    protected static void Do(params string[] commands)
    {
        foreach (var command in commands) Host.Execute(command);
    }

    /// <summary>
    /// Matches a whole Screen line exactly, such as "PlayButton: Play". A bare object name matches
    /// the line an empty Text produces, so it checks that the object is active.
    /// </summary>
    protected static bool Shown(string line) => Host.Screen().Contains(line);
    /// <summary>
    /// Used for long localized texts where only the opening words are checked.
    /// </summary>
    protected static bool ShownStart(string start) => Host.Screen().Any(line => line.StartsWith(start));
    /// <summary>
    /// Names of the active cameras whose blur is off, in Screen order. Blurred cameras end with ",
    /// blurred" and are left out.
    /// </summary>
    protected static string[] Cameras() => Host.Screen().Where(line => line.EndsWith(": camera")).Select(line => line.Split(':')[0]).ToArray();

    /// <summary>
    /// Sets English, opens the briefing for the level, starts loading, then runs five frames. That
    /// is enough for the switch, which takes four frames in
    /// StartingAMissionShowsProgressAndLoadsIt.
    /// </summary>
    protected static void Mission(int level = 1) =>
        Do("click Handlers SetLenguage 0", "click Handlers ShowMissionLoadingScreen " + level, "click Handlers StartLoadSceneAsync", "frames 5");

    /// <summary>
    /// Each click also runs a frame. Twenty clicks show "Engine: 20 %", so each click adds one
    /// percent.
    /// </summary>
    protected static void Throttle(int steps)
    {
        for (int i = 0; i < steps; i++) Do("click Handlers AddForce");
    }
}

public class HangarTests : Play
{
    [Fact]
    public void FirstStartAsksTheLanguageAndGivesANewPilotHisResources()
    {
        Assert.True(Shown("LanguageSelection"));
        // These are the values App.Start writes for a new pilot.
        Assert.Equal((1, 100, 100, 5000), (App.CurrentLevel, DB.Fuel, DB.Health, DB.Money));
        Do("click Handlers SetLenguage 1");
        Assert.False(Shown("LanguageSelection"));
        Assert.True(Shown("PlayButton: Начать"));
        Assert.True(Shown("WeaponMenuTitle: Оружие/топливо/ремонт"));
        Do("click Handlers SetLenguage 0");
        Assert.True(Shown("PlayButton: Play"));
    }

    [Fact]
    public void FirstStartHappensOnlyOnce()
    {
        Do("click Handlers SetLenguage 1");
        DB.Money = 10;
        // Restarting reloads the hangar on the same save. The money set above must survive, which
        // shows that the first-start branch is skipped.
        Host.Start();
        Assert.False(Shown("LanguageSelection"));
        Assert.Equal((10, "RU"), (DB.Money, DB.Language));
    }

    [Fact]
    public void LevelsOpenUpToTheCurrentOneAndScroll()
    {
        Assert.False(Shown("1: locked"));
        Assert.True(Shown("2: locked"));
        // The slider value is typed first, then the handler copies it to the scroll position.
        Do("type LevelsScrollSlider 0.5", "click Handlers ChangeLevelsScrollRectPos");
        Assert.True(Shown("LevelsScrollRect: scrolled 0.5"));
    }

    [Fact]
    public void BriefingShowsTheMissionAndHides()
    {
        Do("click Handlers SetLenguage 0", "click Handlers ShowMissionLoadingScreen 4");
        Assert.True(Shown("MissionTitleText: Mission 4"));
        Assert.True(ShownStart("MissionDescriptionText: To the south of us is oil production rigs."));
        Do("click Handlers HideMissionLoadingScreen");
        Assert.False(ShownStart("MissionTitleText"));
    }

    [Fact]
    public void StartingAMissionShowsProgressAndLoadsIt()
    {
        Do("click Handlers ShowMissionLoadingScreen 1", "click Handlers StartLoadSceneAsync", "frames 1");
        // One frame after starting, the bar shows 0.3; three more frames switch the scene.
        Assert.True(Shown("ProgressBarFillImage: filled 0.3"));
        Do("frames 3");
        Assert.Equal("DesertMissions", Engine.SceneName);
    }

    [Fact]
    public void MissionWithoutFuelOrHealthIsRefused()
    {
        // Each pair lacks one resource. Both give the same error and keep the hangar loaded.
        foreach (var (fuel, health) in new[] { (0, 100), (100, 0) })
        {
            (DB.Fuel, DB.Health) = (fuel, health);
            Do("click Handlers StartLoadSceneAsync", "frames 5");
            Assert.True(ShownStart("InsufficientResourcesErrorText: You do not have enough fuel"));
            Assert.Equal("MainMenu", Engine.SceneName);
            Do("click Handlers HideMissionLoadingScreen");
        }
    }

    [Fact]
    public void WindowsOpenOneAtATime()
    {
        Do("click Handlers ShowWindows PlayMenu");
        Assert.True(Shown("PlayMenu: open"));
        Do("click Handlers ShowWindows WeaponMenu");
        Assert.False(Shown("PlayMenu: open"));
        Assert.True(Shown("WeaponMenu: open"));
        Do("click Handlers ShowWindows WeaponMenu");
        Assert.False(Shown("WeaponMenu: open"));
    }

    [Fact]
    public void ShopCountsHeldButtonsPricesAndBuys()
    {
        var field = Host.Find("_2А42Input").GetComponent<InputField>();
        // Holding plus for 20 frames counts up, and holding minus for 4 frames counts down but not
        // to zero. The amount depends on how many frames the button was held, hence the range
        // check.
        Do("click Handlers plusDown _2А42Input", "frames 20", "click Handlers plusUp");
        int held = int.Parse(field.text);
        Do("click Handlers minusDown _2А42Input", "frames 4", "click Handlers minusUp");
        int amount = int.Parse(field.text);
        Assert.InRange(amount, 1, held - 1);
        Do("click Handlers SetItemsPrices 2А42_Price_Text");
        Assert.True(Shown("2А42_Price_Text: " + amount * 10 + " $"));

        // Called directly, without the frame a click would run.
        Host.Find("Handlers").GetComponent<MainMenuUIComponents.Handlers>().BuyItem(1);
        Assert.True(AudioManager.isBuy);
        Assert.Equal((amount, 5000 - amount * 10), (DB.Gun2А42Bullets, DB.Money));
        Assert.True(Shown("Item_2А42_count: " + amount + " / 460"));
        Assert.True(Shown("_2А42: " + amount + " / 460"));
    }

    [Fact]
    public void ShopStopsAtEachCapAndLeavesTheRestInTheField()
    {
        DB.Money = 100000;
        // Health and fuel start at zero so that their full cap of 100 can be bought.
        DB.Fuel = DB.Health = 0;
        var items = new (int id, string field, int cap, int price, Func<int> count)[]
        {
            (1, "_2А42Input", 460, 10, () => DB.Gun2А42Bullets), (2, "C8Input", 40, 80, () => DB.C8Bullets),
            (3, "VikhrInput", 12, 250, () => DB.VikhrBullets), (4, "HealthInput", 100, 8, () => DB.Health), (5, "FuelInput", 100, 5, () => DB.Fuel),
        };
        foreach (var item in items)
        {
            int money = DB.Money;
            // One more than the cap is typed. For C8, 41 typed buys 40 for 40 * 80 = 3200, and the
            // 1 left over stays in the field.
            Do("type " + item.field + " " + (item.cap + 1), "click Handlers BuyItem " + item.id);
            Assert.Equal((item.cap, money - item.cap * item.price), (item.count(), DB.Money));
            Assert.True(Shown(item.field + ": [1]"));
        }
    }

    [Fact]
    public void TooLittleMoneyBuysNothingAndAnEmptyFieldCountsAsZero()
    {
        DB.Money = 100;
        Do("type C8Input 2", "click Handlers BuyItem 2");
        Assert.Equal((0, 100), (DB.C8Bullets, DB.Money));
        Assert.True(ShownStart("LessMoneyError: You do not have enough money"));
        Do("click Handlers LessMoneyNotificationClose");
        Assert.False(Shown("LessMoneyNotification"));
        Do("type VikhrInput", "click Handlers BuyItem 3");
        Assert.Equal((0, 100), (DB.VikhrBullets, DB.Money));
        Assert.False(Shown("LessMoneyNotification"));
        // Neither -5, nor a missing argument, nor an int overflow changes fuel or money. Execute
        // reports the last two.
        Do("type FuelInput -5", "click Handlers BuyItem 5", "click Handlers BuyItem", "click Handlers BuyItem 99999999999");
        Assert.Equal((100, 100), (DB.Fuel, DB.Money));
    }

    [Fact]
    public void PurchaseIsUnpaidUnlessTheStorePays()
    {
        Do("click Handlers Buy");
        Assert.Equal(5000, DB.Money);
        // Paid makes the store report success. It is reset in finally so that a failing test does
        // not leave it set for the others.
        UnityPurchasing.Paid = true;
        try { Do("click Handlers BuyWarBond_1"); }
        finally { UnityPurchasing.Paid = false; }
        // The starting 5000 plus the war bond's 30000.
        Assert.Equal(35000, DB.Money);
    }

    [Fact]
    public void MoneyAndVideoStatusShow()
    {
        Assert.True(Shown("MoneyDisplayField:  5000 $  "));
        Assert.True(Shown("VideoLoadingText: Done"));
    }

    [Fact]
    public void ExitSavesTheGameAndQuits()
    {
        Do("click Handlers SetLenguage 1", "click Handlers Exit");
        Assert.True(Engine.HasQuit);
        // The save is JSON in this test's file. Exit must have written it, because Program's final
        // Save does not run under the tests.
        Assert.Contains("\"Language\":\"RU\"", File.ReadAllText(PlayerPrefs.FilePath));
    }
}

public class MissionTests : Play
{
    [Fact]
    public void TutorialPagesThenClosesForGood()
    {
        Mission();
        Assert.True(Shown("Tut01: Rotations about an axis"));
        Do("click Tutorial Next");
        Assert.False(Shown("Tuts"));
        Assert.True(ShownStart("Instruction_01_Text: You are familiar with the basic controls."));
        Do("click Tutorial Next");
        Assert.True(Shown("Instruction_02_Text: Basic principles of piloting the helicopter. "));
        Do("click Tutorial Next");
        Assert.False(Shown("TutorialUI"));
        // Back in the hangar and into a new mission, the tutorial stays closed, so its completion
        // is remembered.
        Do("click Handlers OpenMainMenu");
        Mission();
        Assert.False(Shown("TutorialUI"));
    }

    [Fact]
    public void CockpitPanelShowsTheHelicopter()
    {
        DB.C8Bullets = 7;
        Mission();
        foreach (var line in new[] { "EngineForceFiled:   Engine: 0 %", "FuelField:   Fuel: 100 %", "HealthField:   Health: 100 %", "C8Bullets: 7", "DistanceToGround: 00", "Speed: 0" })
            Assert.True(Shown(line), line);
        Throttle(20);
        Do("click Handlers RightTurnDown", "click Handlers ForwardRollDown", "frames 100");
        Assert.True(Shown("EngineForceFiled:   Engine: 20 %"));
        Assert.False(Shown("DistanceToGround: 00"));
        Assert.False(Shown("Speed: 0"));
        // The indicator shows -15, the negated BankAngle the controller applies during a right
        // turn.
        Assert.Equal(-15, Host.Find("AttitudeIndicator").transform.localEulerAngles.z);
    }

    [Fact]
    public void FlightClimbsTurnsFliesHoversAndSinks()
    {
        Mission();
        var helicopter = Host.Find("KA50").transform;
        Throttle(20);
        Do("frames 100");
        Assert.True(helicopter.position.y > 1);
        // The pitch is engine force over 50: 20 / 50 = 0.4.
        Assert.True(Shown("AudioManager: sound, pitch 0.4"));
        Assert.True(HelicopterController.OpenLocalFuel < 100);

        // Hover sets the climb to zero. The 150 frames let the vertical speed settle before the
        // height is measured.
        Do("click Handlers IsHoverChange", "frames 150");
        float height = helicopter.position.y;
        Do("click Handlers RightTurnDown", "click Handlers ForwardRollDown", "frames 100", "click Handlers RightTurnUp", "click Handlers ForwardRollUp");
        Assert.Equal(height, helicopter.position.y, 0.2);
        // The turn rate is 30 degrees a second, so a heading of 50 to 70 means those 100 frames
        // covered about two seconds.
        Assert.InRange(helicopter.eulerAngles.y, 50, 70);
        Assert.True(HelicopterController.OpenSpeed > 5);
        Do("click Handlers LeftTurnDown", "click Handlers BackRollDown", "frames 100", "click Handlers LeftTurnUp", "frames 50");
        // A left turn of the same length brings the heading back near 0. Adding 180 keeps the
        // range from wrapping around 360.
        Assert.InRange((helicopter.eulerAngles.y + 180) % 360, 175, 185);
        var velocity = helicopter.GetComponent<Rigidbody>().velocity;
        // The speed along the horizontal forward direction is negative, because back roll aims for
        // minus half of FlySpeed, which is -10.
        Assert.True(velocity.x * helicopter.forward.x + velocity.z * helicopter.forward.z < -5);
        Do("click Handlers BackRollUp");

        Do("click Handlers IsHoverChange");
        // Fifteen RemoveForce clicks take the force from 20 down to 5, below the takeoff force of
        // 10. The target climb becomes (5 - 10) * 0.5 = -2.5, so the helicopter sinks to the
        // ground.
        for (int i = 0; i < 15; i++) Do("click Handlers RemoveForce");
        Do("frames 500");
        Assert.Equal(0, helicopter.position.y);
    }

    [Fact]
    public void EmptyTankStopsTheEngineAndTheHelicopterCrashes()
    {
        Mission();
        Throttle(20);
        // Leaving the outer border empties the tank, and the next physics step stops the engine.
        Do("frames 100", "click WorldBorder_02 OnTriggerExit KA50");
        Assert.Equal(0, HelicopterController.EngineForceValue);
        // More throttle cannot restart the engine while the tank is empty.
        Throttle(1);
        Assert.Equal(0, HelicopterController.OpenEngineForce);
        Do("frames 300");
        // Reaching the ground with no fuel is the crash that zeroes health and fails the mission.
        Assert.Equal(0, DB.Health);
        Assert.True(Shown("Notification: You failed the mission! "));
    }

    [Fact]
    public void CameraSwitcherCycles()
    {
        Mission();
        // Each switch shows the next camera set; the last step in this list shows two cameras at
        // once.
        foreach (var cameras in new[] { "C2\u043042Camera", "FollowCamera", "C8Camera", "PilotCamera ShkvalCamera" })
        {
            Do("click Handlers CameraSwitcher");
            Assert.Equal(cameras.Split(' '), Cameras());
        }
        // A fifth switch, then back to the hangar; the next mission must still accept throttle.
        Do("click Handlers CameraSwitcher", "click Handlers OpenMainMenu");
        Mission();
        Throttle(20);
        Assert.True(Shown("EngineForceFiled:   Engine: 20 %"));
    }

    [Fact]
    public void PauseStopsTheGameAndShowsItsMenu()
    {
        Mission();
        Throttle(20);
        Do("click Handlers Pause", "frames 10");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("PauseMenu") && !Shown("Control") && !Shown("Weaponry"));
        Assert.True(Shown("LoadMainMenuButton: Hangar"));
        Assert.True(Host.Find("PilotCamera").GetComponent<BlurOptimized>().enabled);
        Assert.False(ShownStart("AudioManager: sound"));
        Do("click Handlers Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.True(!Shown("PauseMenu") && Shown("Control") && Shown("Weaponry"));
        Assert.False(Host.Find("PilotCamera").GetComponent<BlurOptimized>().enabled);
        Assert.True(Shown("AudioManager: sound, pitch 0.4"));
    }

    [Fact]
    public void WeaponsSpendAmmunitionNotWhenEmptyOrPaused()
    {
        DB.Gun2А42Bullets = 10;
        DB.C8Bullets = DB.VikhrBullets = 1;
        Mission();
        Do("click Handlers Gun2A42Fire", "frames 20", "click Handlers Gun2A42StopFire");
        int left = DB.Gun2А42Bullets;
        // Given the gun's rate, the 20 frames leave between 4 and 7 of the 10 rounds.
        Assert.InRange(left, 4, 7);
        // The gun stays quiet after StopFire, and a C8 shot fired while paused is ignored.
        Do("frames 20", "click Handlers Pause", "click Handlers C8RocketsFire", "click Handlers Resume");
        Assert.Equal((left, 1), (DB.Gun2А42Bullets, DB.C8Bullets));
        // The second C8 click, with none left, does not go below zero.
        Do("click Handlers C8RocketsFire", "click Handlers C8RocketsFire", "click Handlers VikhrFire", "click Handlers VikhrFireUp");
        Assert.Equal((0, 0), (DB.C8Bullets, DB.VikhrBullets));
        Do("click Handlers Gun2A42Fire", "frames 100");
        Assert.Equal(0, DB.Gun2А42Bullets);
    }

    [Fact]
    public void PointsAtTheGoalOpenTheNextLevel()
    {
        Mission();
        // Points last only for one mission run: after 2 points and a trip to the hangar, a single
        // point on the next run shows 1/3.
        Do("click MissionsManager OpenLevelByPoints 2", "click Handlers OpenMainMenu");
        Mission();
        Do("click MissionsManager OpenLevelByPoints 1");
        Assert.True(Shown("MissionPurpose: 1/3"));
        Do("click Handlers OpenMainMenu");
        Mission();
        Do("click MissionsManager OpenLevelByPoints 2");
        Assert.True(Shown("MissionPurpose: 2/3"));
        Assert.Equal(1, App.CurrentLevel);
        // The third point in this run meets the goal of 3. After 210 frames the level has opened,
        // the helicopter is frozen in place and only the orbiting camera shows.
        Do("click MissionsManager OpenLevelByPoints 1", "frames 210");
        Assert.Equal(2, App.CurrentLevel);
        Assert.Equal(new[] { "RotateAroundCamera" }, Cameras());
        Assert.Equal(RigidbodyConstraints.FreezePosition, Host.Find("KA50").GetComponent<Rigidbody>().constraints);
        Assert.True(Host.Find("PilotCamera").GetComponent<BlurOptimized>().enabled);
        Assert.True(Shown("Notification: You have successfully completed the mission! Go back to the base for a new job."));
        Do("click Handlers OpenMainMenu");
        Assert.False(Shown("2: locked"));
        Assert.True(Shown("3: locked"));
    }

    [Fact]
    public void WorldBordersWarnAndTheOuterOneEmptiesTheTank()
    {
        Mission();
        // Leaving the inner border shows the warning, and coming back in hides it.
        Do("click WorldBorder_01 OnTriggerExit KA50");
        Assert.True(Shown("WorldBorderScreen"));
        Do("click WorldBorder_01 OnTriggerEnter KA50");
        Assert.False(Shown("WorldBorderScreen"));
        Do("click WorldBorder_02 OnTriggerExit KA50");
        Assert.True(Shown("FuelField:   Fuel: 0 %"));
    }

    [Fact]
    public void BackToTheHangarKeepsTheFuelLeftAtNormalSpeed()
    {
        Mission();
        Throttle(20);
        Do("frames 200", "click Handlers Pause", "click Handlers OpenMainMenu");
        Assert.Equal(("MainMenu", 1f), (Engine.SceneName, Time.timeScale));
        // Twenty percent throttle for 200 frames burns a few units. The 90 to 99 left is saved
        // when the hangar opens, at normal speed even though the game was paused.
        Assert.InRange(DB.Fuel, 90, 99);
        Assert.True(Shown("Oil: " + DB.Fuel + " %"));
    }
}
