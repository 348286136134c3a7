/*
 * xUnit tests that drive the scene through the console engine. Each test starts from an empty
 * PlayerPrefs file and a fresh scene, feeds semicolon-separated commands to Engine.Run, and checks
 * the captured screen text and the saved prefs. A command is a control's number (with =text for a
 * field), key, acc or wait. A test that calls Run more than once carries on in the same scene with
 * the same saved values.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One short test a job, through the scene that example/ builds, then the rules that the jobs rest on.
public class JobTests
{
    public JobTests()
    {
        // The prefs file and the static fields are shared, which works because xUnit runs the
        // tests of one class one at a time.
        PlayerPrefs.DeleteAll();
        Start();
    }

    static void Start()
    {
        // DataController keeps the first instance it sees, so the statics are cleared before
        // Build, or the new objects would destroy themselves.
        DataController.dataController = null;
        StepController.stepController = null;
        MealTable.mealTable = null;
        // Drops the old components and invocations and resets time, quit, timeScale and the
        // accelerometer.
        Engine.Clear();
        Scene.Build();
    }

    static string Run(string commands)
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        // A semicolon stands for a line break, so one string holds several commands.
        Engine.Run(new StringReader(commands.Replace(';', '\n')));
        return output.ToString();
    }

    [Fact]
    public void FirstStartSavesFirstValuesInSystemLanguageAndLaterStartsOpenThem()
    {
        CultureInfo culture = CultureInfo.CurrentUICulture;
        // uk-UA maps to Ukrainian, which is index 2.
        CultureInfo.CurrentUICulture = new CultureInfo("uk-UA");
        PlayerPrefs.DeleteAll();
        Start();
        CultureInfo.CurrentUICulture = culture;
        Assert.Contains("[1] Старт", Run(""));
        Assert.Equal(2, PlayerPrefs.GetInt("userLanguageIndex"));
        Assert.Equal(70, PlayerPrefs.GetInt("weight"));
        Assert.Equal(5, PlayerPrefs.GetInt("userCircles"));
        Assert.True(PlayerPrefs.HasKey("FirstStart"));

        // Starting again after changing a stored value checks that a later start reads the store
        // and does not reset it.
        PlayerPrefs.SetInt("globalSteps", 42);
        Start();
        Assert.Equal(42, DataController.dataController.globalSteps);
        Assert.Equal(2, DataController.dataController.userLanguageIndex);
    }

    [Theory]
    [InlineData(0, "[4] Exit")]
    [InlineData(1, "[4] Выход")]
    [InlineData(2, "[4] Вихід")]
    public void ScreensShowTheSavedLanguage(int languageIndex, string exit)
    {
        PlayerPrefs.SetInt("userLanguageIndex", languageIndex);
        Start();
        Assert.Contains(exit, Run(""));
    }

    [Fact]
    public void EveryLanguageFileHoldsEveryKey()
    {
        string[] keys = { "Welcome", "Start", "Parameters", "Statistic", "Exit", "Back", "ParametersCount", "SelectCircles", "SelectWeight", "Steps", "Seconds", "Circles", "of", "BestTime", "Burn", "cal", "Pause", "Resume", "Stop", "AddCircle", "Erase", "EraseButton", "buyPro" };
        foreach (Language language in Enum.GetValues<Language>())
        {
            LanguageManager.LoadLanguageFile(language);
            Assert.All(keys, key => Assert.NotEmpty(LanguageManager.GetText(key)));
        }
    }

    [Fact]
    public void ParametersAreSavedOnBack()
    {
        // 2 opens Parameters, 1 ticks the circles toggle, 2=3 types 3 into the second control,
        // 3=80 types 80 into the third, and 4 goes back, which saves.
        string screen = Run("2;1;2=3;3=80;4");
        Assert.Contains("[1] [x] Training with circles", screen);
        Assert.Equal(1, PlayerPrefs.GetInt("trainingWithCircles"));
        Assert.Equal(3, PlayerPrefs.GetInt("userCircles"));
        Assert.Equal(80, PlayerPrefs.GetInt("weight"));
    }

    [Fact]
    public void NonNumberWeightGivesZero()
    {
        Run("2;2=abc;key b");
        Assert.Equal(0, PlayerPrefs.GetInt("weight"));
    }

    [Fact]
    public void TrainingCountsStepsAndCaloriesAndStopAddsThemToTotals()
    {
        // wait 1 is 50 frames of 0.02 s. The 0.2 s at acceleration magnitude 2 gives one step and
        // key x another, so the last screen printed shows 2 steps.
        string screen = Run("1;wait 1;acc 0 0 -2;wait 0.2;acc 0 0 -1;wait 1;key x");
        Assert.Contains("Steps: 2", screen.Split("----------").Reverse().Skip(1).First());
        Assert.Contains("Burned: 0,1 cal", screen);
        Run("2");
        Assert.Equal(2, PlayerPrefs.GetInt("globalSteps"));
        // 2 × (70 × 9.4 / 60 / 167) is about 0.131, which the screen shows rounded to one decimal.
        Assert.Equal(2 * (70 * 9.4F / 60 / 167), PlayerPrefs.GetFloat("globalCalories"), 5);
        Assert.InRange(PlayerPrefs.GetFloat("globalTime"), 2.2f, 2.4f);
        Run("1;key x;2");
        Assert.Equal(3, PlayerPrefs.GetInt("globalSteps"));
    }

    [Fact]
    public void PausedTimerStandsStill()
    {
        Run("1;wait 1;1;wait 5;1;wait 1;key Escape");
        // 1 starts, 1 pauses, then 5 s pass paused, and 1 resumes. Only the two unpaused seconds
        // and the command frames count.
        Assert.InRange(PlayerPrefs.GetFloat("globalTime"), 2, 2.2f);
    }

    [Fact]
    public void CircleTrainingEndsAtTheSetCountAndSavesTheFirstBestTime()
    {
        // Each press of 2 adds a circle and plays CircleSound. The second press reaches the set
        // count of 2 and also plays EndSound.
        string output = Run("2;1;2=2;4;1;wait 1;2;2");
        Assert.Contains("Play CircleSound\n[1] Pause", output);
        Assert.Contains("Play CircleSound\nPlay EndSound", output);
        Assert.InRange(PlayerPrefs.GetFloat("bestTime"), 1, 1.2f);
        // With no earlier best time, the first finished time becomes bestTime, and after this one
        // training allTime holds the same value.
        Assert.Equal(PlayerPrefs.GetFloat("bestTime"), DataController.dataController.allTime);
    }

    [Theory]
    [InlineData("2;1;2=0;4")]
    [InlineData("2;1;2=0;1;3")]
    public void ZeroCirclesDoNotEndTheTraining(string parameters)
    {
        Run(parameters);
        Assert.DoesNotContain("Play EndSound", Run("1;wait 1"));
        Assert.True(StepController.stepController.enabled);
    }

    [Fact]
    public void SlowerCircleTrainingKeepsTheBestTimeAndFasterOneReplacesIt()
    {
        // With one circle, the first run sets bestTime after about 1 s. A 2 s run keeps it, and a
        // run finished at once replaces it.
        Run("2;1;2=1;4;1;wait 1;2;3");
        float bestTime = PlayerPrefs.GetFloat("bestTime");
        Run("1;wait 2;2;3");
        Assert.Equal(bestTime, PlayerPrefs.GetFloat("bestTime"));
        Run("1;2;3");
        Assert.True(PlayerPrefs.GetFloat("bestTime") < bestTime);
    }

    [Fact]
    public void EachMinuteRecomputesTheBurnPerStep()
    {
        // Ten steps in the first minute give 70 × 5.8 / 60 / 10, about 0.677 per step. A second
        // minute with no steps leaves that value in place.
        Run("1" + string.Concat(Enumerable.Repeat(";key x", 10)) + ";wait 60");
        Assert.Equal(70 * 5.8F / 60 / 10, StepController.stepController.stepBurn, 5);
        Run("wait 60");
        Assert.Equal(70 * 5.8F / 60 / 10, StepController.stepController.stepBurn, 5);
    }

    [Fact]
    public void ANewTrainingStartsTheMinuteAgain()
    {
        // The 30 s and 31 s add up past a minute, but the value stays at the starting 70 × 9.4 /
        // 60 / 167, about 0.0657, because the minute restarts with each training.
        Run("1;2;wait 30;1;key x;wait 31");
        Assert.Equal(70 * 9.4F / 60 / 167, StepController.stepController.stepBurn, 5);
    }

    [Fact]
    public void BurnPerStepTakesTheWeightAndTheBracketOfThatMinutesSteps()
    {
        // Weight 50 and 120 steps within one minute give 50 × 8.8 / 60 / 120, about 0.0611 per
        // step.
        Run("2;2=50;3;1;wait 60" + string.Concat(Enumerable.Repeat(";key x", 120)) + ";wait 58");
        Assert.Equal(50 * 8.8F / 60 / 120, StepController.stepController.stepBurn, 5);
    }

    [Fact]
    public void StatisticsShowBuyProAndOpenTheStoreButNotTheTotals()
    {
        Run("1;key x;2");
        // 3 opens Statistics and 1 presses the buy button. Afterwards, 3;2 must leave the saved
        // totals as they were.
        string output = Run("3;1");
        Assert.Contains("Statistics come with Run User Run 2 Pro", output);
        Assert.Contains("OpenURL market://details?id=com.Zaltetix_apps.Run_User_Run_2_Pro", output);
        Assert.DoesNotContain("Steps", output);
        Assert.DoesNotContain("Erase", output);
        Run("3;2");
        Assert.Equal(1, PlayerPrefs.GetInt("globalSteps"));
    }

    [Fact]
    public void SpaceSavesNumberedScreenshots()
    {
        // Each Space saves a screenshot named with a counter starting at 0, and the file holds the
        // screen text.
        string output = Run("key Space;key Space");
        Assert.Contains("CaptureScreenshot shot_0.png\n", output);
        Assert.Contains("CaptureScreenshot shot_1.png\n", output);
        Assert.Contains("[1] Start", File.ReadAllText("shot_1.png"));
    }

    [Fact]
    public void ExitSavesAndQuits()
    {
        // The weight is changed only in memory, so reading 90 from the store shows that Exit
        // saved. Run stops reading after the quit, so the 2 never opens Parameters.
        DataController.dataController.weight = 90;
        string output = Run("4;2");
        Assert.Equal(90, PlayerPrefs.GetInt("weight"));
        Assert.DoesNotContain("Weight", output);
    }
}
