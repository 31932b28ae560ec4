/*
 * Loads each mission file through MissionLoader and checks every mission's formation fields and
 * events against fixed ranges. Load makes a new Host and loader, confirms the file holds exactly
 * the expected number of missions, and returns them in index order. CheckEvents walks each
 * mission's events in list order, because a type 2 event is valid only after a matching type 1
 * event. The theory covers the three Mission files and the three Survival files, and the fact adds
 * checks that hold only for the training mission.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The mission files as MissionLoader reads them, against the rules the levels rest on.</summary>
public class MissionDataTests
{
    /// <summary>
    /// Trigger values allowed for type 1 events. Assert.Contains needs an exact float match, so a
    /// value such as 0.3 fails even though it lies inside the range.
    /// </summary>
    static readonly float[] fighterProximities = { 0.1f, 0.25f, 0.5f, 0.75f, 1f, 1.25f, 1.5f, 1.75f, 2f, 2.25f, 2.5f };
    /// <summary>
    /// The shorter list allowed for type 3 events; it stops at 1, so a trigger of 1.5 that is valid
    /// for fighters fails here.
    /// </summary>
    static readonly float[] haunebuProximities = { 0.1f, 0.25f, 0.5f, 0.75f, 1f };

    static MissionEntity[] Load(string file, int count)
    {
        // A Host is built on a new prefs file before any GameObject is made; the instance itself
        // is not kept.
        new Host(Game.NewPrefsFile(), 1);
        MissionLoader loader = new GameObject("loader").AddComponent<MissionLoader>();
        loader.LoadXml(file);
        // Index count must throw and indexes 0 to count-1 must load, so the file holds exactly
        // count missions. For 25, index 25 throws and 0 to 24 are returned.
        Assert.Throws<System.ArgumentOutOfRangeException>(() => loader.GetMission(count));
        return Enumerable.Range(0, count).Select(loader.GetMission).ToArray();
    }

    static void CheckEvents(MissionEntity m, bool haunebuAllowed)
    {
        Assert.InRange(m.Formtype, 1, 5);
        // The player's slot must fall inside the formation size, so Formtype 3 allows PlayerID 1
        // to 3.
        Assert.InRange(m.PlayerID, 1, m.Formtype);
        Assert.InRange(m.GunnerPos, 0, 8);
        Assert.NotEmpty(m.Events);
        for (int i = 0; i < m.Events.Length; i++)
        {
            EventEntity e = m.Events[i];
            if (e.Type == 1)
            {
                Assert.Contains(e.Trigger, fighterProximities);
                Assert.InRange(e.Fighter, 1, 10);
                Assert.InRange(e.Count, 1, 6);
                Assert.InRange(e.GunType, 1, 2);
                Assert.InRange(e.AttackType, 1, 4);
            }
            else if (e.Type == 2)
            {
                // Take(i) looks only at events before index i, so a type 2 event fails if its type
                // 1 event with the same FormID comes later in the list.
                Assert.Contains(m.Events.Take(i), c => c.Type == 1 && c.FormID == e.FormID);
                // The target must be another slot in the player's formation, never the player's
                // own slot.
                Assert.NotEqual(m.PlayerID, e.Target);
                Assert.InRange(e.Target, 1, m.Formtype);
            }
            else
            {
                // Any type other than 1 and 2 must be 3, and it passes only when haunebuAllowed is
                // true, which holds for the Mission files and not for Survival or training.
                Assert.Equal(3, e.Type);
                Assert.True(haunebuAllowed);
                Assert.Contains(e.Trigger, haunebuProximities);
            }
        }
    }

    [Theory]
    [InlineData("MissionMode_Normal", 25, true)]
    [InlineData("MissionMode_Hard", 25, true)]
    [InlineData("MissionMode_Extreme", 25, true)]
    [InlineData("SurvivalMode_Normal", 8, false)]
    [InlineData("SurvivalMode_Hard", 8, false)]
    [InlineData("SurvivalMode_Extreme", 8, false)]
    public void MissionFilesKeepTheRules(string file, int count, bool haunebuAllowed)
    {
        foreach (MissionEntity m in Load(file, count)) CheckEvents(m, haunebuAllowed);
    }

    [Fact]
    public void TrainingMissionTurnsTheGunnerToTheTrainedBearings()
    {
        MissionEntity m = Load("TrainingMission", 1)[0];
        CheckEvents(m, false);
        Assert.NotEqual(0, m.Weather);
        // Every training event has a Time of at least 1 and one of five fixed Hour values.
        Assert.All(m.Events, e => { Assert.True(e.Time >= 1); Assert.Contains(e.Hour, new[] { 1, 4, 7, 9, 11 }); });
    }
}
