/*
 * Scene-script tests drive gameplay components through the Host and Scenes helpers and a simulated
 * clock. Each test resets or opens a scene, builds the objects and fields the component reads,
 * then advances time with Scenes.Run or Time.RunFrame, or calls methods and presses buttons
 * directly. The assertions check typed-out text, panels on timers, tutorial paging, cutscene
 * selection and skipping, fired Unity events, door and target animator flags, and a looping
 * highlight along a trail.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using UnityEngine.UI;
using Xunit;

public class SceneScriptTests
{
    [Fact]
    public void Objective_text_types_out_and_the_panel_shows_for_ten_seconds()
    {
        Host.Open("GamePlay");
        // The objectives text is read from the GameManager singleton that Host.Open("GamePlay")
        // sets up, so the scene must be opened first.
        TextMeshProUGUI text = GameManager.instance.objectivesText;
        GameManager.instance.SetObjectivesText("Find the key");
        // The first character is expected to appear at once, before any time passes.
        Assert.Equal("F", text.text);
        Scenes.Run(0.2f);
        // The arguments are in reverse order, so this checks that the full objective starts with
        // what is shown so far: the text is still partly typed after 0.2 seconds.
        Assert.StartsWith(text.text, "Find the key");
        Assert.NotEqual("Find the key", text.text);
        Scenes.Run(0.5f);
        Assert.Equal("Find the key", text.text);

        ObjectivesBehaviour objectives = Scenes.Add<ObjectivesBehaviour>("ObjectivesButton");
        objectives.objectivesPanel = new GameObject("ObjectivesPanel");
        Animator panel = objectives.objectivesPanel.AddComponent<Animator>();
        // The panel's "show" flag must still be set at 9.9 seconds and cleared by 10.1 seconds,
        // which brackets a ten-second display.
        objectives.ShowObjectives();
        Scenes.Run(9.9f);
        Assert.True(panel.GetBool("show"));
        Scenes.Run(0.2f);
        Assert.False(panel.GetBool("show"));
        // Both StopObjectives and CloseObjectives are expected to clear the flag straight away,
        // without waiting for the timer.
        objectives.ShowObjectives();
        objectives.StopObjectives();
        Assert.False(panel.GetBool("show"));
        objectives.ShowObjectives();
        objectives.CloseObjectives();
        Assert.False(panel.GetBool("show"));
    }

    /// <summary>
    /// Builds a fresh three-page tutorial. Only the first image is active; the later images and the
    /// Continue button are created with false, as the trigger test below uses to start objects
    /// inactive. maxCount matches the length of both arrays.
    /// </summary>
    static TutorialsTextAnimScript Tutorial()
    {
        Host.Reset();
        TutorialsTextAnimScript tutorial = Scenes.Add<TutorialsTextAnimScript>("Tutorial");
        tutorial.tutorialsText = Scenes.Add<TextMeshProUGUI>("TutorialText");
        tutorial.next = Scenes.Add<Button>("NextPage");
        tutorial.ContinueBtn = Scenes.Add<Button>("Continue", null, false);
        tutorial.text = new[] { "one", "two", "three" };
        tutorial.maxCount = 3;
        tutorial.TutorialsImage = new[] { Scenes.Add<Image>("Page1"), Scenes.Add<Image>("Page2", null, false), Scenes.Add<Image>("Page3", null, false) };
        return tutorial;
    }

    [Fact]
    public void Tutorial_pages_swap_image_and_text_and_the_last_offers_Continue()
    {
        TutorialsTextAnimScript tutorial = Tutorial();
        // One call is expected to hide page 1, show page 2 and keep Next visible; the new page's
        // text only appears after time passes.
        tutorial.ShowNextTutorial();
        Assert.False(tutorial.TutorialsImage[0].gameObject.activeSelf);
        Assert.True(tutorial.TutorialsImage[1].gameObject.activeSelf && tutorial.next.gameObject.activeSelf);
        Scenes.Run(0.5f);
        Assert.Equal("two", tutorial.tutorialsText.text);
        // Reaching the last page swaps Next for Continue.
        tutorial.ShowNextTutorial();
        Assert.True(tutorial.TutorialsImage[2].gameObject.activeSelf && tutorial.ContinueBtn.gameObject.activeSelf);
        Assert.False(tutorial.next.gameObject.activeSelf);
        Scenes.Run(0.5f);
        Assert.Equal("three", tutorial.tutorialsText.text);
    }

    [Fact]
    public void Skip_ends_the_tutorial_as_Continue_does()
    {
        TutorialsTextAnimScript tutorial = Tutorial();
        // The test supplies what Continue does, so SkipTutorials is expected to act through the
        // Continue button's onClick listeners.
        tutorial.ContinueBtn.onClick.AddListener(() => tutorial.gameObject.SetActive(false));
        tutorial.SkipTutorials();
        Assert.False(tutorial.gameObject.activeSelf);
    }

    [Fact]
    public void Cutscenes_swap_the_view_play_by_name_or_index_and_skip_near_the_end()
    {
        Host.Open("GamePlay");
        TimelineManager timeline = TimelineManager.Instance;
        timeline.SkipButton = Scenes.Add<Button>("SkipCutscene");
        // The director is created on the manager's own object and assigned to it before any
        // cutscene plays.
        PlayableDirector director = timeline.playableDirector = timeline.gameObject.AddComponent<PlayableDirector>();
        // The second asset is built with 8, which the skip check at the end relies on.
        timeline.Custscens.AddRange(new[] { new TimelineAsset(5), new TimelineAsset(8) });
        timeline.CutscenesShowObject = new[] { Scenes.Add<Transform>("Shown", null, false).gameObject };
        timeline.CutscenesHideObjects = new[] { new GameObject("Hidden") };
        // isTimeLine(true) is expected to switch to the cutscene camera, show and hide the listed
        // objects, and clear the fade to alpha 0.
        timeline.isTimeLine(true);
        Assert.True(timeline.CutsceneCamera.gameObject.activeSelf && timeline.CutscenesShowObject[0].activeSelf);
        Assert.False(timeline.CutscenesHideObjects[0].activeSelf);
        Assert.Equal(0, timeline.Fade.alpha);

        timeline.PlayFromTimelines(Cutscene.DadWakeUpTimeLine);
        Assert.Same(timeline.Custscens[0], director.playableAsset);
        timeline.PlayFromTimelines(Cutscene.MakeWifeHappyTimeLine);
        Assert.Same(timeline.Custscens[1], director.playableAsset);
        Assert.Equal(Cutscene.MakeWifeHappyTimeLine, timeline.CurrentCutscene);
        // Playing by number works too: 0 selects the first asset and 2 selects the second.
        timeline.PlayFromTimelines(0);
        Assert.Same(timeline.Custscens[0], director.playableAsset);
        int other = 0;
        // This listener is added before playing index 2, so it only stays silent if starting a
        // cutscene rewires the skip button's listeners.
        timeline.SkipButton.onClick.AddListener(() => other++);
        timeline.PlayFromTimelines(2);
        Assert.Same(timeline.Custscens[1], director.playableAsset);
        Assert.True(Scenes.Press("SkipCutscene"));
        Assert.Equal(0, other);
        // Skipping the second asset leaves the director at 7.9, one tenth of a second short of 8,
        // rather than at the very end.
        Assert.Equal(7.9, director.time, 3);
    }

    [Fact]
    public void Scene_events_fire_on_enable_on_start_on_condition_and_after_a_delay()
    {
        Host.Reset();
        List<string> fired = new List<string>();
        // Created inactive so that the first SetActive(true) is what raises the enable event.
        EventTriggers triggers = Scenes.Add<EventTriggers>("Triggers", null, false);
        triggers.OnEnableEvent.AddListener(() => fired.Add("enable"));
        triggers.OnStartEvent.AddListener(() => fired.Add("start"));
        triggers.gameObject.SetActive(true);
        // Running a frame gives Start its chance to fire; the second enable cycle below adds only
        // "enable", because Start is expected to fire once per component.
        Time.RunFrame(0.02f);
        triggers.gameObject.SetActive(false);
        triggers.gameObject.SetActive(true);
        Time.RunFrame(0.02f);
        ConditionalTriggerEvents condition = Scenes.Add<ConditionalTriggerEvents>("Condition");
        condition.OnTriggerEvent.AddListener(() => fired.Add("condition"));
        // OnEvent fires the conditional event directly, with no trigger needed.
        condition.OnEvent();
        Assert.Equal(new[] { "enable", "start", "enable", "condition" }, fired);

        DelayTriggerEvent delay = Scenes.Add<DelayTriggerEvent>("Delay");
        delay.Events.AddListener(() => fired.Add("delay"));
        // A one-second delay must not fire by 0.9 seconds and must have fired by 1.1.
        delay.TriggerEvent(1);
        Scenes.Run(0.9f);
        Assert.DoesNotContain("delay", fired);
        Scenes.Run(0.2f);
        Assert.Contains("delay", fired);
    }

    [Fact]
    public void A_delayed_event_with_a_timer_counts_down_in_whole_seconds_then_hides_it()
    {
        Host.Reset();
        DelayTriggerEvent delay = Scenes.Add<DelayTriggerEvent>("Delay");
        delay.TimerText = Scenes.Add<TextMeshProUGUI>("Timer", null, false);
        int fired = 0;
        delay.Events.AddListener(() => fired++);
        // The timer is expected to show the whole seconds left as soon as the event is triggered.
        delay.TriggerEvent(3);
        Assert.True(delay.TimerText.gameObject.activeSelf);
        Assert.Equal("3", delay.TimerText.text);
        Scenes.Run(1);
        Assert.Equal("2", delay.TimerText.text);
        Assert.Equal(0, fired);
        // After 3.1 seconds in total the event has fired exactly once, the timer reads "0", and
        // its object is hidden.
        Scenes.Run(2.1f);
        Assert.Equal(1, fired);
        Assert.Equal("0", delay.TimerText.text);
        Assert.False(delay.TimerText.gameObject.activeSelf);
    }

    [Fact]
    public void An_assigned_button_fires_once_then_hides_and_no_button_logs_an_error()
    {
        Host.Reset();
        ButtonEventsAssign assign = Scenes.Add<ButtonEventsAssign>("Assign");
        assign.Button = Scenes.Add<Button>("Go", null, false);
        int pressed = 0, conditional = 0;
        assign.OnButtonClick.AddListener(() => pressed++);
        assign.AddConditionalEvent(Scenes.Add<ConditionalTriggerEvents>("Condition"));
        assign.ConditionalEvents.OnTriggerEvent.AddListener(() => conditional++);
        // Assigning twice must not stack listeners: one press still counts once for each event.
        assign.AssignEvents();
        assign.AssignEvents();
        Assert.True(Scenes.Press("Go"));
        // Press returns false the second time because the button has hidden itself after the first
        // click.
        Assert.False(Scenes.Press("Go"));
        Assert.Equal(1, pressed);
        Assert.Equal(1, conditional);
        // Once the conditional event is removed, a fresh assignment fires only OnButtonClick.
        assign.RemoveConditionalEvent();
        assign.AssignEvents();
        Scenes.Press("Go");
        Assert.Equal(2, pressed);
        Assert.Equal(1, conditional);

        // With no Button set, AssignEvents is expected to log the message that Host.Calls records.
        Scenes.Add<ButtonEventsAssign>("Unassigned").AssignEvents();
        Assert.Contains("Button Not Assigned", Host.Calls());
    }

    [Fact]
    public void A_door_opens_for_the_Player_and_a_target_opens_on_each_enable()
    {
        Host.Reset();
        GameObject door = Scenes.Add<DoorTrigger>("Door").gameObject;
        Animator leaf = Scenes.Add<Animator>("Leaf", door);
        Collider player = Scenes.Add<Collider>("Player");
        player.tag = "Player";
        // SendMessage calls the trigger callbacks directly; an untagged collider must leave the
        // door shut.
        door.SendMessage("OnTriggerEnter", Scenes.Add<Collider>("Crate"));
        Assert.False(leaf.GetBool("Open"));
        door.SendMessage("OnTriggerEnter", player);
        Assert.True(leaf.GetBool("Open"));
        door.SendMessage("OnTriggerExit", player);
        Assert.False(leaf.GetBool("Open"));

        Animator target = Scenes.Add<Animator>("Target");
        // Adding the controller to an active object is expected to set "open" immediately, and
        // each later re-enable sets it again after CloseTarget cleared it.
        target.gameObject.AddComponent<TargetsAnimatorController>();
        Assert.True(target.GetBool("open"));
        target.GetComponent<TargetsAnimatorController>().CloseTarget();
        Assert.False(target.GetBool("open"));
        target.gameObject.SetActive(false);
        target.gameObject.SetActive(true);
        Assert.True(target.GetBool("open"));
    }

    [Fact]
    public void Trail_marks_light_up_in_turn_and_loop()
    {
        Host.Reset();
        GameObject trail = new GameObject("Trail");
        for (int i = 0; i < 2; i++)
        {
            // Each mark has two sprite children, so the trail has four sprites in child order.
            GameObject mark = Scenes.Add<Transform>("Mark", trail).gameObject;
            Scenes.Add<SpriteRenderer>("Sprite", mark);
            Scenes.Add<SpriteRenderer>("Sprite", mark);
        }
        trail.AddComponent<Trails>();
        // Reads the alpha of a sprite, indexed by mark and then by sprite within that mark.
        float Alpha(int mark, int sprite) => trail.transform.GetChild(mark).GetChild(sprite).GetComponent<SpriteRenderer>().color.a;
        float[] Alphas() => new[] { Alpha(0, 0), Alpha(0, 1), Alpha(1, 0), Alpha(1, 1) };
        // The lit sprite has alpha 1 and the rest 0.4. The checks at 0.5, 1.5, 2.5 and 4.5 seconds
        // give sprite 0, 1, 2, then 0 again, which fits one step per second over four sprites: 4.5
        // seconds is step 4, and 4 mod 4 is 0.
        Scenes.Run(0.5f);
        Assert.Equal(new[] { 1, 0.4f, 0.4f, 0.4f }, Alphas());
        Scenes.Run(1);
        Assert.Equal(new[] { 0.4f, 1, 0.4f, 0.4f }, Alphas());
        Scenes.Run(1);
        Assert.Equal(new[] { 0.4f, 0.4f, 1, 0.4f }, Alphas());
        Scenes.Run(2);
        Assert.Equal(new[] { 1, 0.4f, 0.4f, 0.4f }, Alphas());
    }
}
