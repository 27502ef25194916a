/*
 * Plays the scene through the same input words the host uses and checks screen lines and script
 * flags for walking, pickups, crayons, inventory swaps, the single manager and the lovers'
 * dialogues. The frame counts come from the layout: the player moves 0.5 a frame, and pickups and
 * lovers stand at fixed x, so a given count puts the player in one lover's reach. Some tests set
 * flags directly to start in the middle of the story.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The jobs, played through the scene and the input words of the start.</summary>
public class RoomTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets a freshly cleared Room.
    /// </summary>
    private readonly Room room = new Room();

    private void Play(string line, int frames = 1)
    {
        for (int i = 0; i < frames; i++)
        {
            room.Frame(line);
        }
    }

    /// <summary>
    /// These indices follow Screen's fixed layout.
    /// </summary>
    private string Speech => room.Screen()[0];
    private string Answers => room.Screen()[1];
    private string Player => room.Screen()[9];

    [Fact]
    public void Walking_moves_and_animates_the_player_and_a_talk_freezes_it()
    {
        // One frame right moves 0.5; an empty line sets Idle without moving.
        Play("right");
        Assert.Equal("player: (0.5, 0) Right", Player);
        Play("");
        Assert.Equal("player: (0.5, 0) Idle", Player);
        Play("up left");
        Assert.Equal("player: (0, 0.5) Left", Player);
        Play("down");
        Assert.Equal("player: (0, 0) Left", Player);

        // Six frames left end at x -3, within 1.5 of the small character at -4, so Space opens its
        // talk and the held left then changes nothing.
        Play("left", 6);
        Play("space");
        Play("left");
        Assert.Equal("player: (-3, 0) Idle", Player);
        Assert.False(room.player.GetComponent<PlayerScript>().enabled);
    }

    [Fact]
    public void Only_the_player_picks_up_an_item()
    {
        // A body at the cat's x 4 overlaps the cat's trigger from the first frame, yet the cat
        // stays; after three frames the player at x 1.5 picks up the sofa at 2, which leaves the
        // scene.
        var box = new GameObject("Box");
        box.transform.position = new Vector2(4, 0);
        box.AddComponent<Rigidbody2D>();
        box.AddComponent<Collider2D>();
        Play("right", 3);

        Assert.True(room.manager.hasSofa);
        Assert.Equal("SofaPanel: shown", room.Screen()[2]);
        Assert.Null(GameObject.Find("Sofa"));
        Assert.False(room.manager.hasCat);
        Assert.NotNull(GameObject.Find("Cat"));
    }

    [Fact]
    public void Crayons_are_counted_and_coloured()
    {
        // Seven frames up reach y 3.5: the crayon at y 2 was touched at y 1.5 and the one at 4 at
        // y 3.5, so 2 of 5.
        Play("up", 7);
        Assert.Equal("CrayonPanel: shown 2/5", room.Screen()[8]);

        room.manager.RepairCrayons();
        Assert.Equal(0, room.manager.crayonCount);
        Assert.True(room.manager.hasColoredCrayons);
        Assert.StartsWith("CrayonPanel: swapped", room.Screen()[8]);
    }

    [Fact]
    public void Handing_an_item_over_keeps_its_slot_and_swaps_its_children()
    {
        room.manager.SetHasFish(true);
        Assert.Equal("FishPanel: shown", room.Screen()[3]);
        room.manager.SetHasFish(false);
        Assert.False(room.manager.hasFish);
        Assert.Equal("FishPanel: swapped", room.Screen()[3]);
        Assert.False(room.manager.FishPanel.transform.GetChild(1).gameObject.activeSelf);
    }

    [Fact]
    public void A_second_game_manager_destroys_its_own_object()
    {
        new GameObject("Second").AddComponent<GameManager>();
        Assert.Same(room.manager, GameManager.Instance);
        Assert.Null(GameObject.Find("Second"));
        Assert.NotNull(GameObject.Find("GameManager"));
    }

    [Fact]
    public void The_scene_holds_the_inventory_canvas_and_the_lovers_flags()
    {
        // One frame runs each script's Start.
        Play("");
        var inventory = GameObject.Find("Inventory");
        Assert.Same(inventory.GetComponent<Canvas>(), inventory.GetComponent<InventoryScript>().inventory);
        Assert.NotNull(room.loverSmall.GetComponent<LoversScript>());
        Assert.NotNull(room.loverLong.GetComponent<LoversScript>());
    }

    [Fact]
    public void The_long_character_met_alone_keeps_its_line_when_the_player_walks_away()
    {
        // Fourteen frames left end at x -7, in reach of the long character alone; once the player
        // is moved away, Space goes unheard and the open line stays.
        Play("left", 14);
        Play("space", 3);
        Assert.Equal("speech: Hm...", Speech);

        room.player.transform.position = new Vector2(0, 0);
        Play("space");
        Assert.Equal("speech: Hm...", Speech);
        room.player.transform.position = new Vector2(-7, 0);
        Play("space", 4);
        Assert.Equal("speech: But you're bothering me.", Speech);
        Assert.False(room.loverLong.HasMet);

        Play("space");
        Assert.True(room.loverLong.HasMet);
        Assert.Equal("speech: (closed)", Speech);
        Assert.True(room.player.GetComponent<PlayerScript>().enabled);

        // Right 4 reaches x -5, near the small character, and four presses finish its first
        // meeting; left 4 returns to -7, where the long greeting now mentions it.
        Play("right", 4);
        Play("space", 4);
        Play("left", 4);
        Play("space");
        Assert.Equal("speech: Hey, I've seen you back there.", Speech);
        Play("space", 7);
        Assert.True(room.loverLong.talkedAboutOtherLover);
        Play("space");
        Assert.Equal("speech: Hm?", Speech);
    }

    [Fact]
    public void Meeting_the_small_character_first_changes_the_long_ones_greeting_and_answers_are_clicked()
    {
        // The answers are hidden, so this click is ignored.
        Play("click left");
        Assert.False(room.manager.leftAnswer);

        Play("left", 6);
        Play("space");
        Assert.Equal("speech: Oh! Hi there.", Speech);
        Play("space", 3);
        Assert.True(room.loverSmall.HasMet);
        Assert.Equal("speech: (closed)", Speech);

        Play("left", 8);
        Play("space");
        Assert.Equal("speech: You're the new one, right?", Speech);
        Play("space", 4);
        Assert.Equal("answers: Nothing interesting. | I've introduced myself.", Answers);
        Play("click left");
        Assert.True(room.manager.leftAnswer);
        Play("click right");
        Assert.False(room.manager.leftAnswer);
        Play("space", 4);
        Assert.Equal("answers: (hidden)", Answers);
        Assert.True(room.loverLong.HasMet);
        Assert.True(room.loverLong.talkedAboutOtherLover);
    }

    [Fact]
    public void Without_the_picture_both_characters_fall_back_to_idle_talk()
    {
        // Setting the flags skips the first meetings; without the picture, both characters take
        // the idle branch.
        room.loverSmall.HasMet = true;
        room.loverLong.HasMet = true;
        room.loverLong.talkedAboutOtherLover = true;

        Play("left", 6);
        Play("space");
        Assert.Equal("speech: Hi again!", Speech);
        Play("space");
        Assert.Equal("speech: (closed)", Speech);

        Play("left", 8);
        Play("space", 3);
        Assert.Equal("speech: ... ...", Speech);
        Play("space");
        Assert.Equal("speech: (closed)", Speech);
    }

    [Fact]
    public void The_long_character_talks_about_the_picture_before_the_small_one_does()
    {
        room.loverSmall.HasMet = true;
        room.loverLong.HasMet = true;
        room.loverLong.talkedAboutOtherLover = true;
        // At x -7 only the long character is in reach, so it speaks of the picture first.
        room.manager.SetHasPicture(true);

        Play("left", 14);
        Play("space", 2);
        Assert.Equal("speech: What's that? A picture?", Speech);
        Play("space", 7);
        Assert.True(room.loverLong.TalkedAboutPicture);
        Assert.Equal("speech: (closed)", Speech);
    }

    [Theory]
    [InlineData("click left", 8)]
    [InlineData("click right", 5)]
    public void After_the_picture_talk_each_answer_to_the_confession_brings_the_pair_together(string click, int lines)
    {
        // Meet the small character from x -3 and the long one from -7; then 34 frames right reach
        // x 10, past every pickup up to the picture, and 26 frames left return to -3 for the small
        // character's picture talk.
        Play("left", 6);
        Play("space", 4);
        Play("left", 8);
        Play("space", 9);
        Play("right", 34);
        Assert.True(room.manager.hasPicture);
        Play("left", 26);
        Play("space");
        Assert.Equal("speech: Is that a picture?", Speech);
        Play("space", 4);
        Assert.True(room.loverSmall.TalkedAboutPicture);

        Play("left", 8);
        Play("space");
        Assert.Equal("speech: Oh, you again...", Speech);
        Play("space", 5);
        Assert.Equal("answers: Why don't you talk to them? | I think they like you.", Answers);
        // A left answer takes 8 more presses and a right one 5 before the pair appears; one press
        // short, they are still apart.
        Play(click);
        Play("space", lines - 1);
        Assert.False(room.bothLovers.activeSelf);
        Play("space");
        Assert.Equal("pair: together", room.Screen()[10]);
        Assert.False(room.loverSmall.gameObject.activeSelf);
        Assert.False(room.loverLong.gameObject.activeSelf);
        Assert.Equal("speech: (closed)", Speech);
    }
}
