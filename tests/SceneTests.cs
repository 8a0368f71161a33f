/*
 * Drives the loading screen and tutorial lessons frame by frame through Time.RunFrame. On the
 * loading screen it checks the progress text, bar width, tip turning and canvas scaling. For
 * lessons it checks tap counts to the end, input blocking, the steps and features recorded, and
 * where the notice box lands. Scene builds each screen at a given resolution, Frames advances the
 * clock, and Scene.Settle runs after each tap before any message text is read.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DorretraUnityPlugin.Localization;
using UnityEngine;
using Xunit;

// The engine stand-in's objects are shared, so these tests run one after another in one class.
public class SceneTests
{
    /// <summary>
    /// Advances the clock by count fixed steps of Scene.FrameTime, so waits in these tests are
    /// counted in frames.
    /// </summary>
    static void Frames(int count)
    {
        for (int frame = 0; frame < count; frame++)
        {
            Time.RunFrame(Scene.FrameTime);
        }
    }

    [Fact]
    public void LoadingScreenFollowsTheAssetsAndTurnsItsTips()
    {
        string[] tips = { "Tip_1", "Tip_2", "Tip_3" };
        // With four paths each one is a quarter: after two frames one counts, giving 25%. The bar
        // is 4 units per percent, so it is 100 wide at 25% and 400 wide at 100%.
        LoadingScene loading = Scene.Loading(tips, new[] { "Localization/English", "Missing/1", "Missing/2", "Missing/3" }, 1136, 640);

        Frames(2);
        Assert.Equal("Loading 25%", loading.progressText.text);
        Assert.Equal(100f, loading.loadingBar.sizeDelta.x);
        string firstTip = loading.tipText.text;
        Assert.Equal(Localization.Get(tips[loading.randomTipIndex]), firstTip);

        // Progress still reaches 100% although three paths name assets that are not there.
        Frames(4);
        Assert.Equal("Loading 100%", loading.progressText.text);
        Assert.Equal(400f, loading.loadingBar.sizeDelta.x);

        // randomTimer divided by the frame time gives a frame count, and running that many frames
        // must be enough for the tip to change.
        Frames((int)(loading.randomTimer / Scene.FrameTime));
        Assert.NotEqual(firstTip, loading.tipText.text);
        Assert.Equal(Localization.Get(tips[loading.randomTipIndex]), loading.tipText.text);
    }

    [Fact]
    public async Task ASingleTipStillTurnsOverWithoutHanging()
    {
        // There is only one tip, so there is no other tip to turn to.
        LoadingScene loading = Scene.Loading(new[] { "Tip_4" }, new string[0], 1136, 640);

        // The ten-second limit turns a hang during the 200 frames into a failed test instead of a
        // stalled run.
        await Task.Run(() => Frames(200)).WaitAsync(TimeSpan.FromSeconds(10));
        Assert.Equal(Localization.Get("Tip_4"), loading.tipText.text);
    }

    /// <summary>
    /// Each row gives the lesson, the taps needed to end it, the key of its first message, and the
    /// finished steps followed by the finished features, comma-joined; an empty string means the
    /// lesson records nothing.
    /// </summary>
    [Theory]
    [InlineData("TutorialAddFriendPartOne", 4, "Tutorial_addFriend_1", "AddFriend_1")]
    [InlineData("TutorialAddFriendPartTwo", 3, "Tutorial_addFriend_3", "AddFriend_2")]
    [InlineData("TutorialCarMission", 2, "Tutorial_foodtruck_1", "CarMission")]
    [InlineData("TutorialFacility", 9, "Tutorial_facility_1", "")]
    [InlineData("TutorialFriendRequestPartOne", 6, "Tutorial_addFriend_5", "FriendRequest_1")]
    [InlineData("TutorialFriendRequestPartTwo", 10, "Tutorial_friendRequest_2", "FriendRequest_2")]
    [InlineData("TutorialLuckyDraw", 8, "Tutorial_luckydraw_1", "")]
    public void LessonIsTappedThroughToItsEnd(string name, int steps, string firstKey, string recorded)
    {
        // true builds the lesson with its town present.
        TutorialPanel lesson = Scene.Lesson(name, true, 1136, 640);
        TalkingPanel talkingPanel = lesson.GetComponentInChildren<TalkingPanel>(true);
        TutorialManager manager = TutorialManager.Instance;

        Scene.Settle(talkingPanel);
        Assert.Equal(Localization.Get(firstKey), talkingPanel.messageText.text);
        // Input stays blocked while the lesson runs and must be released once it ends.
        Assert.True(manager.needBlockInput);

        Assert.Equal(steps, TapThrough(lesson, talkingPanel));
        Assert.False(manager.needBlockInput);
        Assert.Equal(recorded, string.Join(",", manager.finishedSteps.Select(s => s.ToString()).Concat(manager.finishedFeatures.Select(f => f.ToString()))));
    }

    // Taps until the lesson is gone and returns the taps it took.
    static int TapThrough(TutorialPanel lesson, TalkingPanel talkingPanel)
    {
        int taps = 0;
        // The loop stops when lesson compares equal to null, which happens once the panel is gone;
        // the cap of 20 stops a lesson that never ends, and the assert below then fails.
        while (lesson != null && taps < 20)
        {
            lesson.TutorialNext();
            Scene.Settle(talkingPanel);
            taps++;
        }
        Assert.True(lesson == null);
        return taps;
    }

    // A friend's town with no trash and nothing to collect: the highlights stay at the centre and
    // the lesson still ends.
    [Fact]
    public void FriendLessonRunsInATownWithNothingToPointAt()
    {
        TutorialPanel lesson = Scene.Lesson("TutorialFriendRequestPartTwo", true, 1136, 640);
        MapController map = GameObject.Find("FriendMainScene").GetComponent<MapController>();
        // Removing the trash and the second facility's collect item leaves the friend lesson
        // nothing to highlight.
        map.trashList.Clear();
        map.dicFacility[2].collectItem = null;
        TalkingPanel talkingPanel = lesson.GetComponentInChildren<TalkingPanel>(true);

        Scene.Settle(talkingPanel);
        lesson.TutorialNext();
        Scene.Settle(talkingPanel);
        Assert.Equal(Vector2.zero, lesson.noticeBox.anchoredPosition);
        // One tap was already made above, so 1 + 9 gives the same 10 taps as this lesson's row in
        // the theory.
        Assert.Equal(9, TapThrough(lesson, talkingPanel));
        Assert.False(TutorialManager.Instance.needBlockInput);
    }

    [Fact]
    public void ATapWhileTheMessageTypesCompletesItAndKeepsTheStep()
    {
        TutorialPanel lesson = Scene.Lesson("TutorialLuckyDraw", true, 1136, 640);
        TalkingPanel talkingPanel = lesson.GetComponentInChildren<TalkingPanel>(true);

        Frames(1);
        // One frame in, the first message is still typing.
        Assert.True(talkingPanel.isUpdateText);
        lesson.TutorialNext();
        Frames(1);
        // The tap finishes the text at once, but the message is still the first one, so the step
        // did not advance.
        Assert.False(talkingPanel.isUpdateText);
        Assert.Equal(Localization.Get("Tutorial_luckydraw_1"), talkingPanel.messageText.text);

        // Only the next tap moves on to the second message.
        lesson.TutorialNext();
        Scene.Settle(talkingPanel);
        Assert.Equal(Localization.Get("Tutorial_luckydraw_2"), talkingPanel.messageText.text);
    }

    // An aspect of 1.8 or more is a wide screen: the loading screen scales by width, and the
    // lesson's target moves 50 units right.
    [Theory]
    [InlineData(1136, 640, 1f, 173f)]
    [InlineData(1800, 1000, 0f, 223f)]
    public void WideScreensTakeTheWideLayout(int width, int height, float match, float targetX)
    {
        LoadingScene loading = Scene.Loading(new[] { "Tip_1" }, new string[0], width, height);
        Frames(1);
        // 1136/640 is about 1.775, below 1.8, so the match is 1 (height); 1800/1000 is exactly
        // 1.8, so the match is 0 (width).
        Assert.Equal(match, loading.canvasScaler.matchWidthOrHeight);

        TutorialPanel lesson = Scene.Lesson("TutorialAddFriendPartOne", true, width, height);
        TalkingPanel talkingPanel = lesson.GetComponentInChildren<TalkingPanel>(true);
        Scene.Settle(talkingPanel);
        lesson.TutorialNext();
        Scene.Settle(talkingPanel);
        Assert.Equal(targetX, lesson.noticeBox.anchoredPosition.x);
    }

    // With the town the lesson takes its first facility; without it, the object Facility_1(Clone).
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void FacilityHighlightFollowsTheFacilityOnTheMap(bool town)
    {
        TutorialPanel lesson = Scene.Lesson("TutorialFacility", town, 1136, 640);
        // The facility is moved after the lesson is built but before it settles, so the highlight
        // has to read the facility's current position.
        GameObject.Find("Facility_1(Clone)").transform.localPosition = new Vector3(90f, 110f, 0f);

        Scene.Settle(lesson.GetComponentInChildren<TalkingPanel>(true));
        // The camera maps world units one to one onto the canvas; step 0 aims 23 units above.
        Assert.Equal(90f, lesson.noticeBox.anchoredPosition.x, 3);
        // 110 + 23 = 133, compared to three decimal places.
        Assert.Equal(133f, lesson.noticeBox.anchoredPosition.y, 3);
        Assert.True(lesson.noticeBox.gameObject.activeSelf);
    }
}
