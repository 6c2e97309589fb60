using UnityEngine;
using Xunit;
using Array = UnityScript.Lang.Array;

public class BootTests
{
    [Fact]
    public void BootReadsTheSavedProgress()
    {
        using (var run = new GameRun(("PantallesPasades", 4)))
        {
            Assert.Equal(4, run.Main.getPantallesJugables());
            Assert.Contains("Menu Actual Menu_00", run.Log);
            Assert.Contains("ExternalCall datos_get", run.Log);
        }
        // With no PantallesPasades given, the same call gives 1.
        using (var run = new GameRun())
            Assert.Equal(1, run.Main.getPantallesJugables());
    }

    [Fact]
    public void ProgressIsSavedOnlyWhenNotBelowTheSavedLevel()
    {
        using var run = new GameRun(("PantallesPasades", 4));
        run.Main.partitsPassats = 3;
        run.Main.PantallaPassadaToCokies(3);
        Assert.Equal(4, PlayerPrefs.GetInt("PantallesPasades"));
        run.Main.partitsPassats = 5;
        run.Main.PantallaPassadaToCokies(5);
        Assert.Equal(5, PlayerPrefs.GetInt("PantallesPasades"));
    }

    [Fact]
    public void HolesThatRunPastTheRowsEndWrapToItsStart()
    {
        using var run = new GameRun();
        var scenario = new GameObject("scenario").AddComponent<scenario_Constructor>();
        scenario.Start();
        // A hole of 4 from place 7 runs 2 past the end: places 0-2 and 8 are open, 3-7 hold rivals.
        for (int k = 0; k < 9; k++) Assert.Equal(k >= 3 && k <= 7, scenario.calculForats(2, k, 7, 4));
        // The Array holds doubles; comprovaNum finds 3 in it and does not find 2.
        Assert.True(scenario.comprovaNum(new Array(1.0, 3.0), 3));
        Assert.False(scenario.comprovaNum(new Array(1.0, 3.0), 2));
    }
}
