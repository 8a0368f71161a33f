// The start: plays the engine's part for the game's scripts. It builds the scene, runs frames,
// taps where a player taps and prints what the screen shows.
using System;
using System.IO;
using System.Linq;
using SimpleJSON;
using UnityEngine;

int width = 1136;
int height = 640;
// A --screen WxH pair sets the resolution, so "--screen 2436x1125" gives width 2436 and height
// 1125; without it the screen is 1136x640.
int screenAt = Array.IndexOf(args, "--screen");
if (screenAt >= 0 && screenAt + 1 < args.Length)
{
    string[] size = args[screenAt + 1].Split('x');
    width = int.Parse(size[0]);
    height = int.Parse(size[1]);
    // The pair is taken out of args so that args[0] is still the command when --screen comes
    // first.
    args = args.Where((arg, index) => index != screenAt && index != screenAt + 1).ToArray();
}
string command = args.Length > 0 ? args[0] : "";

if (command == "loading")
{
    const string table = "Localization/English";
    // Tip keys come from the arguments, or else from every key in the English table that starts
    // with "Tip_". Each line is cut at its first '=' and only the key part is kept.
    string[] tips = args.Length > 1 ? args[1..] : Resources.Load<TextAsset>(table).text.Split('\n').Select(line => line.Split('=')[0]).Where(key => key.StartsWith("Tip_")).ToArray();
    LoadingScene loading = Scene.Loading(tips, new[] { table }, width, height);
    string shown = "";
    // 210 frames at 1/30 s each cover 7 seconds of loading.
    for (int frame = 1; frame <= 210; frame++)
    {
        Time.RunFrame(Scene.FrameTime);
        string now = $"match {loading.canvasScaler.matchWidthOrHeight} | {loading.progressText.text} | bar width {loading.loadingBar.sizeDelta.x} | {loading.tipText.text}";
        // A line is printed only when something shown has changed, stamped with its time; frame 30
        // prints as 1.00s.
        if (now != shown)
        {
            Console.WriteLine($"{frame * Scene.FrameTime:0.00}s  {now}");
        }
        shown = now;
    }
}
else if (command == "lesson" && args.Length > 1 && Scene.Lesson(args[1], !args.Contains("--no-town"), width, height) is TutorialPanel lesson)
{
    TalkingPanel talkingPanel = lesson.GetComponentInChildren<TalkingPanel>(true);
    TutorialManager manager = TutorialManager.Instance;
    Console.WriteLine($"{args[1]} on {width}x{height}, wide screen: {manager.iphonexScreenSize}");
    // The first frame runs the lesson's Start, which shows its first step through TutorialNext.
    Time.RunFrame(Scene.FrameTime);
    Console.WriteLine($"tap while typing \"{talkingPanel.messageText.text}\"");
    // This tap comes while the message is still typing, so it only makes the message skip to its
    // end on the talking panel's next frame.
    lesson.TutorialNext();
    Time.RunFrame(Scene.FrameTime);
    Console.WriteLine($"  the text completes (\"{talkingPanel.messageText.text}\") and the step stays");
    // The loop ends once the lesson is destroyed, because a destroyed object compares equal to
    // null. No cap on the steps is kept.
    for (int step = 0; lesson != null; step++)
    {
        // Settle runs at least 15 frames (0.5 s), which is longer than the highlight box's 0.3 s
        // delay. It runs up to 600 frames while the message is typing.
        Scene.Settle(talkingPanel);
        RectTransform box = lesson.noticeBox;
        Console.WriteLine($"step {step}: " + (talkingPanel.gameObject.activeSelf
            ? $"\"{talkingPanel.messageText.text}\" [{talkingPanel.promptText.text}] panel at {talkingPanel.transform.localPosition}"
            : "talking panel hidden"));
        Console.WriteLine(box.gameObject.activeSelf
            ? $"  box at {box.anchoredPosition}, anchors {box.anchorMin}, pivot {box.pivot}, size {box.sizeDelta}"
            : "  box hidden");
        Console.WriteLine($"  button panel {(lesson.buttonPanel.activeSelf ? "shown" : "hidden")}, input {(manager.needBlockInput ? "blocked" : "free")}");
        // Each call stands for one tap and moves the lesson a step on.
        lesson.TutorialNext();
    }
    Console.WriteLine($"lesson gone; recorded steps [{string.Join(", ", manager.finishedSteps)}], features [{string.Join(", ", manager.finishedFeatures)}], input {(manager.needBlockInput ? "blocked" : "free")}");
}
else if (command == "offer" && args.Length > 1)
{
    LuckyDrawData offer = new LuckyDrawData(JSON.Parse(File.ReadAllText(args[1])));
    Console.WriteLine($"id {offer.id}: {offer.name}, {offer.price} {offer.priceType}, banner {offer.bannerUrl}");
    Console.WriteLine($"featured staff [{string.Join(", ", offer.featuredStaffIds)}], items [{string.Join(", ", offer.featuredItemIds)}]");
}
else
{
    Console.WriteLine("usage: dotnet run --project example -- COMMAND [ARGS] [--screen WxH]");
    Console.WriteLine("  loading [TIP_KEY ...]");
    Console.WriteLine("  lesson NAME [--no-town]   NAME: TutorialAddFriendPartOne, TutorialAddFriendPartTwo, TutorialCarMission,");
    Console.WriteLine("      TutorialFacility, TutorialFriendRequestPartOne, TutorialFriendRequestPartTwo, TutorialLuckyDraw");
    Console.WriteLine("  offer FILE");
}
