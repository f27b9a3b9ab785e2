using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BoardTests : GameTest
{
    static (int, int)[] B(params int[] pc) => Enumerable.Range(0, pc.Length / 2).Select(i => (pc[2 * i], pc[2 * i + 1])).ToArray();
    static string T(int slot) => "tap " + slot % 9 + " " + slot / 9;
    static Dictionary<int, int> Small() => SpawnBall.listBallSmall.Select(b => b.GetComponentInChildren<Ball>())
        .ToDictionary(b => b.GetPosition(), b => b.GetTypeBall());
    static Image Undo() => Find("BtnUndo").GetComponent<Image>();
    static string Score() => Find("TxtScore").GetComponent<Text>().text;
    static bool UndoOn() => Undo().raycastTarget && Undo().color.Equals(ConstantValue.COLOR_CAN_UNDO);
    static int Balls() => Find("Diamin").transform.childCount;
    static bool Marked(int slot) => SpawnSlot.slot[slot].transform.GetChild(0).GetComponent<SpriteRenderer>().enabled;

    // Ball at 0, wall in column 1 rows 0-3: the way to slot 2 goes round by row 4.
    static readonly (int, int)[] Walled = B(0, 0, 1, 1, 10, 2, 19, 1, 28, 2);
    static readonly int[] Around = { 0, 9, 18, 27, 36, 37, 38, 29, 20, 11, 2 };

    void NoFault() => Assert.DoesNotContain("exception", Output);

    [Fact]
    public void NewGameSpawnsThreeBigAndThreePreviewsAfterTwoSeconds()
    {
        Prefs(HintsSeen);
        Start("seed 1", "press Menu Play", "wait 1.5", "tap 4 4", "tap 5 5", "wait 1");
        Assert.Empty(BigBalls());
        Run("wait 1");
        var big = BigBalls();
        var small = Small();
        Assert.Equal(3, big.Count);
        Assert.Equal(3, small.Count);
        Assert.Equal(6, big.Keys.Concat(small.Keys).Distinct().Count());
        Assert.All(big.Values.Concat(small.Values), t => Assert.InRange(t, 0, 6));
        Assert.Equal(big.OrderBy(p => p.Key), Enumerable.Range(0, 81).Where(i => SpawnBall.markBall[i] >= 0)
            .ToDictionary(i => i, i => SpawnBall.markBall[i]).OrderBy(p => p.Key));
        NoFault();
    }

    [Fact]
    public void MoveWalksShortestPathThenPreviewsGrowAndUndoOpens()
    {
        Board(Walled, B(2, 3, 80, 4, 70, 4));
        Continue(T(0), T(2), "wait 0.5");
        Run(T(80));
        Assert.Equal(Around.OrderBy(i => i), Enumerable.Range(0, 81).Where(i => !Marked(i)));
        Run("wait 2");
        var big = BigBalls();
        Assert.Equal(8, big.Count);
        Assert.Equal(0, big[2]);
        Assert.False(big.ContainsKey(0));
        Assert.Equal(new[] { 1, 2, 1, 2, 4, 4 }, new[] { 1, 10, 19, 28, 80, 70 }.Select(i => big[i]));
        Assert.NotEqual(2, big.Single(p => p.Value == 3).Key);
        Assert.Equal(-1, SpawnBall.markBall[0]);
        Assert.Equal(3, Small().Keys.Except(big.Keys).Count());
        Assert.True(UndoOn());
        NoFault();
    }

    // The last command taps slot 80: walled off, no ball ever chosen, the moved ball no longer chosen.
    [Theory]
    [InlineData(true, "tap 4 4")]
    [InlineData(false)]
    [InlineData(false, "tap 4 4", "tap 4 3", "wait 2")]
    public void TapsThatMoveNothing(bool walled, params string[] before)
    {
        Board(B(40, 0, 79, 1, walled ? 71 : 69, 2), B(10, 3, 20, 4, 30, 5));
        Continue(before);
        var big = BigBalls();
        var small = Small();
        Run(T(80), "wait 2");
        Assert.Equal(big, BigBalls());
        Assert.Equal(small, Small());
        NoFault();
    }

    static IEnumerable<int> Line(int r, int c, int dr, int dc, int n) => Enumerable.Range(0, n).Select(i => (r + i * dr) * 9 + c + i * dc);

    [Theory]
    [InlineData(0, 0, 0, 1, 5, 2, -1)]
    [InlineData(0, 4, 1, 0, 6, 1, 7)]
    [InlineData(1, 1, 1, 1, 7, 4, 8)]
    [InlineData(0, 8, 1, -1, 8, 3, 8)]
    public void LineOfFiveOrMoreClearsWithReward(int r, int c, int dr, int dc, int n, int gap, int reward)
    {
        var line = Line(r, c, dr, dc, n).ToList();
        int to = line[gap];
        Board(B(80, 0).Concat(line.Where(i => i != to).Select(i => (i, 0))).Append((72, 1)).ToArray(), B(45, 1, 46, 2, 47, 3), "SCORE_CURRENT=10");
        Continue(T(80), T(to), "wait 3");
        var big = BigBalls();
        Assert.DoesNotContain(0, big.Values);
        Assert.Equal(reward < 0 ? new[] { 72 } : new[] { to, 72 }, big.Keys.OrderBy(i => i));
        if (reward > 0) Assert.Equal(reward, big[to]);
        Assert.Equal((10 + n).ToString(), Score());
        Assert.Equal(new[] { 45, 46, 47 }, Small().Keys.OrderBy(i => i));
        Assert.Equal(big.Count + 3, Balls());
        Assert.False(UndoOn());
        NoFault();
    }

    [Theory]
    [InlineData(36, 40, new[] { 30, 31, 32, 41, 48, 49, 50 }, new[] { 20, 42, 58 })]
    [InlineData(26, 44, new[] { 34, 43, 52, 53 }, new[] { 36, 45, 54 })]
    [InlineData(3, 0, new[] { 9, 10 }, new[] { 8, 11, 18 })]
    [InlineData(78, 80, new[] { 70, 71 }, new[] { 72, 62, 69 })]
    public void BombClearsThreeByThreeAroundArrival(int from, int to, int[] cleared, int[] kept)
    {
        Board(B(from, 7, 76, 6).Concat(cleared.Concat(kept).Select((s, i) => (s, i % 7))).ToArray(), B(60, 1, 61, 2, 63, 3));
        // A move that clears nothing first, so undo is open when the bomb strikes.
        Continue("wait 8", T(76), T(77), "wait 2", T(from), T(to), "wait 3");
        Assert.Equal(kept.Concat(new[] { 60, 61, 63, 77 }).OrderBy(i => i), BigBalls().Keys.OrderBy(i => i));
        Assert.All(cleared.Append(to), i => Assert.Equal(-1, SpawnBall.markBall[i]));
        Assert.False(UndoOn());
        NoFault();
    }

    [Theory]
    [InlineData(40)]
    [InlineData(0)]
    public void PowerBallStrikesChosenColour(int power)
    {
        var rest = B(1, 2, 20, 2, 62, 2, 80, 2, 10, 3, 21, 3, 76, 5);
        Board(B(power, 8).Concat(rest).ToArray(), B(60, 1, 61, 4, 63, 3), "SCORE_CURRENT=5");
        // A move that clears nothing first, so undo is open when the power ball strikes.
        Continue(T(76), T(77), "wait 2", T(power));
        Assert.NotNull(Find("PnChooseBall"));
        Run(T(power), "wait 0.5");
        Assert.Null(Find("PnChooseBall"));
        Run(T(power), "wait 0.5", "press PnChooseBall BtnChooseBall 2", "wait 0.5");
        Assert.Equal(11, BigBalls().Count);
        Assert.Same(SpawnBall.listBallBig.Single(b => b.GetComponentInChildren<Ball>().GetPosition() == power).transform,
            Find("ArcReactor_Arc(Clone)").GetComponent<ArcReactor_Arc>().shapeTransforms[0]);
        Run("wait 1");
        Assert.Equal(new Dictionary<int, int> { { 10, 3 }, { 21, 3 }, { 77, 5 }, { 60, 1 }, { 61, 4 }, { 63, 3 } }, BigBalls());
        Assert.Equal(-1, SpawnBall.markBall[power]);
        Assert.Equal("9", Score());
        Assert.False(UndoOn());
        NoFault();
    }

    [Fact]
    public void UndoShrinksPreviewsAndWalksBallBack()
    {
        Board(Walled, B(80, 4, 70, 4, 60, 3), "Undo=1");
        Continue(T(0), T(2), "wait 2.5", "press SpawnBall BackGame", "wait 2.5");
        Assert.Equal(Walled.ToDictionary(p => p.Item1, p => p.Item2), BigBalls());
        Assert.Equal(new Dictionary<int, int> { { 60, 3 }, { 70, 4 }, { 80, 4 } }, Small());
        Assert.All(SpawnBall.listBallSmall, b => Assert.True(b.GetComponentInChildren<Ball>().transform.localScale.x < 0.45f));
        Assert.Equal(Vector3.zero, SpawnBall.listBallBig[0].transform.position);
        Assert.Equal(new[] { 0, -1 }, new[] { SpawnBall.markBall[0], SpawnBall.markBall[2] });
        Assert.Equal(8, Balls());
        Assert.Equal("0", Pref("Undo"));
        Assert.False(UndoOn());
        NoFault();
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void SavedBoardAsksThenRestoresOrStartsNew(bool yes)
    {
        var big = B(5, 1, 17, 2, 33, 6);
        Board(big, B(50, 4, 51, 5, 52, 0), "SCORE_CURRENT=12");
        Start("seed 1", "press Menu Play", "wait 3");
        Assert.NotNull(Find("PnAskPlayContinue"));
        Run("press PnAskPlayContinue " + (yes ? "Yes" : "No"), "wait 3");
        Assert.Equal(yes, big.ToDictionary(p => p.Item1, p => p.Item2).OrderBy(p => p.Key).SequenceEqual(BigBalls().OrderBy(p => p.Key)));
        Assert.Equal(yes, new Dictionary<int, int> { { 50, 4 }, { 51, 5 }, { 52, 0 } }.OrderBy(p => p.Key).SequenceEqual(Small().OrderBy(p => p.Key)));
        Assert.Equal((3, 3), (BigBalls().Count, Small().Count));
        Assert.Equal(yes ? "12" : "0", Score());
        NoFault();
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    public void GameOverWhenNoSlotLeftForPreviews(int empty)
    {
        var big = Enumerable.Range(3 + empty, 77 - empty).Select(i => (i, (i / 9 + 2 * (i % 9)) % 7)).ToArray();
        Board(big, B(0, 0, 1, 2, 2, 4));
        Continue(T(79), T(80), "wait 3");
        Assert.Equal(empty + 1, Small().Count);
        Assert.Equal(empty < 2, Find("PnGameOver") != null);
        NoFault();
    }

    [Theory]
    [InlineData(36, 44, 9)]
    [InlineData(0, 2, 11)]
    [InlineData(44, 45, 10)]
    [InlineData(40, 80, 0)]
    public void ShortestPathAvoidsBigBalls(int from, int to, int nodes)
    {
        Board(Walled.Concat(B(79, 4, 71, 5)).ToArray(), B(60, 1, 61, 2, 63, 3));
        Continue();
        BFSAlgorithm.Instance.BFS(new Node(from), new Node(to));
        var path = BFSAlgorithm.Instance.GetResult().Select(n => n.GetPosition()).ToList();
        Assert.Equal(nodes, path.Count);
        if (nodes == 0) return;
        Assert.Equal((from, to), (path[0], path[nodes - 1]));
        for (int i = 1; i < nodes; i++)
        {
            int a = path[i - 1], b = path[i];
            Assert.True(System.Math.Abs(a - b) == 9 || (System.Math.Abs(a - b) == 1 && a / 9 == b / 9));
            Assert.False(BigBalls().ContainsKey(b));
        }
    }
}
