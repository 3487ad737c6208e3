// One test a job of shared/jobs.md, played through the start's scenes and commands.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new LevelTests, and so a new Game, for each test. The tests still read and write
/// static state in Scenes, Input and Engine, and the assembly attribute above stops them from
/// running in parallel.
/// </summary>
public class LevelTests
{
    readonly Game game = new Game();

    // Plays from Logo through the menu into the level, as a player would.
    Player_Controller Play(params string[] menu)
    {
        // Five seconds takes the game past Logo: the first test expects the menu to be reached by
        // about 3.7 s (1.5 + 2.1 + 0.1).
        game.Run("wait 5");
        foreach (var line in menu) game.Run(line);
        game.Run("click play");
        game.Run("wait 2");
        // Once the level has loaded, the player comes from the static Scenes holder, not from the
        // Game instance.
        return Scenes.player;
    }

    Player_Controller PlayFrom(float x, float y = 0.5f)
    {
        var player = Play();
        // This moves the player by hand after loading. The y value defaults to 0.5, the height the
        // other tests also use for placing the player.
        player.transform.position = new Vector3(x, y, 0);
        return player;
    }

    [Fact]
    public void LogoFadesInThenItsClipLeadsToTheMenu()
    {
        // Run returns a status line. At 1.5 s it still reads Logo with the curtain fully clear,
        // and no scene has yet been queued on the curtain.
        Assert.StartsWith("scene=Logo curtain=0.00", game.Run("wait 1.5"));
        Assert.Null(Scenes.curtain.nombre_escena);
        // By 3.6 s the curtain is nearly opaque and Inicio is queued. The scene itself only
        // switches 0.1 s later.
        Assert.StartsWith("scene=Logo curtain=0.9", game.Run("wait 2.1"));
        Assert.Equal("Inicio", Scenes.curtain.nombre_escena);
        Assert.StartsWith("scene=Inicio", game.Run("wait 0.1"));
    }

    [Theory]
    [InlineData("Ana", true, "Ana")]
    [InlineData("", true, "")]
    [InlineData("Ana", false, "Jugador")]
    public void TheSavedNameShowsOnBothLabels(string typed, bool save, string shown)
    {
        // The name must be typed and then saved to show. Typed but not saved gives the default
        // Jugador, and an empty name that is saved stays empty on both labels.
        Play(save ? new[] { "type " + typed, "click save" } : new[] { "type " + typed });
        Assert.Equal(shown, Scenes.hud.elName.text);
        Assert.Equal(shown, Scenes.hud.name_2.text);
    }

    [Fact]
    public void RunningTurnsTheSpriteAndTheBombs()
    {
        var player = Play();
        game.Run("right 5");
        Assert.Equal(5, player.rg2d.velocity.x);
        Assert.True(player.anim.GetBool("caminar"));
        game.Run("left 5");
        // Facing left flips localScale.x to -1 and sets bomba_3's direccion to 2. Turning right
        // restores scale 1 and gives bomba_1 a direccion of -2.
        Assert.Equal(-1, player.transform.localScale.x);
        Assert.Equal(2, player.bomba_3.direccion);
        game.Run("right 1");
        Assert.Equal(1, player.transform.localScale.x);
        Assert.Equal(-2, player.bomba_1.direccion);
    }

    [Fact]
    public void JumpThenDiveShowsTheDustUntilItsClipHidesIt()
    {
        var player = Play();
        game.Run("up");
        // After one frame, the jump speed of 8 has already lost one frame of gravity, 9.81 ×
        // Game.FrameTime. The check uses 3 decimals.
        Assert.Equal(8 - 9.81f * Game.FrameTime, player.rg2d.velocity.y, 3);
        game.Run("wait 0.3");
        game.Run("down");
        // The dive, pressed 0.3 s into the jump, must push vertical speed below -16.
        Assert.True(player.rg2d.velocity.y < -16);
        Assert.True(player.anim.GetBool("salto_abajo") && player.polvo_salto.activeSelf);
        game.Run("wait 0.3");
        Assert.False(player.polvo_salto.activeSelf);
        Assert.False(player.anim.GetBool("salto_abajo"));
    }

    [Fact]
    public void WallClingHoldsHalfASecondAndVerticalJumpsOffIt()
    {
        // Starting at x 45.7 puts the player near a wall on the right, so jumping and running
        // right ends in a cling.
        var player = PlayFrom(45.7f);
        game.Run("up");
        game.Run("right 15");
        Assert.True(player.pared_derecha && player.anim.GetBool("resbalar"));
        float y = player.transform.position.y;
        // While clinging, vertical speed is held at zero.
        Assert.Equal(0, player.rg2d.velocity.y);
        game.Run("up");
        Assert.True(player.salto_derecha);
        game.Run("wait 0.2");
        // A jump off the wall must lift the player more than one unit within 0.2 s. Both wall
        // flags must clear within the next 0.5 s.
        Assert.True(player.transform.position.y > y + 1);
        game.Run("wait 0.5");
        Assert.False(player.pared_derecha || player.salto_derecha);
    }

    [Fact]
    public void FoamDrainsTheBarAndThePickupRefillsIt()
    {
        var player = Play();
        // This presses Jump straight through Input instead of a command, so one frame is enough to
        // show the weapon and the bar's first sprite.
        Input.down.Add("Jump");
        Input.held.Add("Jump");
        game.Frames(1);
        Assert.True(player.arma.activeSelf && Scenes.bar.spriteUno.enabled);
        Assert.Contains("foam=9 alcohol=1 weapon=off", game.Run("fire 1"));
        Assert.False(player.arma.activeSelf);
        game.Run("key 1");
        game.Run("fire 1");
        Assert.Equal(-0.5f, Scenes.bar.numero);
        game.Run("wait 3");
        Assert.False(Scenes.bar.spriteUno.enabled);
        game.Run("key 1");
        game.Run("right 100");
        // A tuple compares the bar, the alcohol count and its label in one assertion. The pickup
        // reached by running right refills the bar to 10 and the count to 1.
        Assert.Equal((10, 1, "1"), (Scenes.bar.numero, Scenes.alcohol.num, Scenes.alcohol.num_ui.text));
        game.Run("fire 20");
        Assert.Equal((0, 0, "0"), (Scenes.bar.numero, Scenes.alcohol.num, Scenes.alcohol.num_ui.text));
        // Holding 0.2 s drains as much at 0.01 s frames as at the start's 0.02 s frames.
        Scenes.bar.numero = 10;
        // Jump is added to the held set again so that the direct Engine.Frame calls below run with
        // the button held.
        Input.held.Add("Jump");
        for (int i = 0; i < 20; i++) Engine.Frame(0.01f);
        Assert.Equal(5, Scenes.bar.numero, 3);
    }

    [Fact]
    public void CoinsFlyToTheCollectorAndBigCoinsLightTheIcons()
    {
        Play();
        game.Run("right 70");
        // Running to x 70 collects two coins, one of them big. This lights only the first big-coin
        // icon, and the picked coin object is gone.
        Assert.Contains("coins=2 big=1", game.Run("wait 1"));
        Assert.Equal("2", Scenes.collector.num_ui.text);
        Assert.True(Scenes.hud.monedotas_items[0].activeSelf);
        Assert.False(Scenes.hud.monedotas_items[1].activeSelf);
        Assert.Null(GameObject.Find("moneda_1"));
    }

    [Fact]
    public void ThePitCostsALifeAndTheLastOneEndsTheGame()
    {
        var player = PlayFrom(38);
        game.Run("right 30");
        Assert.Contains("lives=2", game.Run("wait 1"));
        // After the pit the player respawns at x 37. Precision 0 accepts any value that rounds to
        // 37.
        Assert.Equal(37, player.transform.position.x, 0);
        Assert.False(Scenes.lives.corazones[1].activeSelf);
        player.transform.position = new Vector3(6, 0.5f, 0);
        game.Run("right 40");
        game.Run("right 40");
        // The walk from x 6 across 80 units restores a life, bringing the count to 3 and showing
        // heart 1 again.
        Assert.Equal(3, Scenes.lives.num_vida);
        Assert.True(Scenes.lives.corazones[1].activeSelf);
        // Each pass drops the player from x 40 into the pit. Three passes take the lives from 3 to
        // 0, and the last one returns the game to Inicio within 3 s.
        for (int i = 0; i < 3; i++)
        {
            player.transform.position = new Vector3(40, 0.5f, 0);
            game.Run("right 20");
            game.Run("wait 1");
        }
        Assert.Equal(0, Scenes.lives.num_vida);
        Assert.StartsWith("scene=Inicio", game.Run("wait 3"));
    }

    [Fact]
    public void AnEnemyHitCostsOneLifeAndHitsCountAgainAfterTheClip()
    {
        var player = PlayFrom(14);
        Assert.Contains("lives=2", game.Run("wait 1.5"));
        Assert.False(player.anim.GetBool("atacado"));
        // The first hit takes lives from 3 to 2 within 1.5 s. A second hit only counts after the
        // atacado clip has ended, so lives reach 1 later.
        Assert.Contains("lives=1", game.Run("wait 4"));
    }

    [Fact]
    public void EnemiesPatrolAndFoamKillsThem()
    {
        var player = PlayFrom(12.5f);
        var walker = GameObject.Find("enemigo_h").transform;
        var flyer = GameObject.Find("enemigo_v").GetComponent<Rigidbody2D>();
        float end = 0, top = 0;
        int legs = 0;
        bool fell = false;
        for (int i = 0; i < 300; i++)
        {
            game.Frames(1);
            float x = walker.position.x;
            // A leg is counted when the walker's x lands exactly on an end, 15 or 19, that differs
            // from the last end recorded. Resting several frames on one end counts once, so 15,
            // 19, 15 gives 3 legs.
            if ((x == 15 || x == 19) && x != end) (end, legs) = (x, legs + 1);
            top = System.Math.Max(top, flyer.transform.position.y);
            // The flyer counts as having fallen if its gravityScale is 5 on any frame of the 300.
            fell |= flyer.gravityScale == 5;
        }
        Assert.Equal(3, legs);
        Assert.True(top > 2 && fell && flyer.transform.position.y < 1);
        // The player is placed 1.5 units left of the walker, wherever it stopped, so that the foam
        // reaches it.
        player.transform.position = new Vector3(walker.position.x - 1.5f, 0.5f, 0);
        game.Run("fire 2");
        Assert.False(walker.GetComponent<SpriteRenderer>().enabled);
        // The GameObject passes as a bool, which is true while the object exists. The same holds
        // for bomb and kept later on.
        Assert.True(GameObject.Find("muerte_enemigo_h"));
        Assert.Contains("kills=1", game.Run("wait 1"));
        Assert.Null(GameObject.Find("enemigo_h"));
    }

    [Fact]
    public void TheObstacleKnocksThePlayerUpRightOncePerTouch()
    {
        var player = PlayFrom(27, 1.6f);
        // This waits at most 30 frames for the knock to make vertical speed positive.
        for (int i = 0; i < 30 && player.rg2d.velocity.y <= 0; i++) game.Frames(1);
        // Adding back one frame of gravity recovers the knock's raw vertical speed, which must
        // equal its horizontal 6.
        Assert.Equal((6, 6), (player.rg2d.velocity.x, player.rg2d.velocity.y + 9.81f * Game.FrameTime));
        game.Run("wait 0.3");
        Assert.True(player.transform.position.y > 2.5f);
        Assert.False(GameObject.Find("obstaculo").GetComponent<Obst_enemy>().activar);
    }

    [Fact]
    public void BombsAreThrownOnlyWhileTheCounterHasSome()
    {
        var player = PlayFrom(11);
        game.Run("key 2");
        // With the counter empty, key 2 throws nothing.
        Assert.Null(GameObject.Find("bomba_lanzada"));
        game.Run("right 15");
        Assert.Contains("bombs=1", game.Run("wait 0.5"));
        player.transform.position = new Vector3(31.6f, 0.5f, 0);
        game.Run("key 2");
        var bomb = GameObject.Find("bomba_lanzada").GetComponent<bomba_parabolica>();
        Assert.Contains("bombs=0", game.Run("wait 0.1"));
        float thrown = bomb.rg.velocity.x;
        Assert.True(thrown > 5 && bomb.rg.velocity.y > 0);
        game.Run("wait 1.2");
        Assert.True(bomb && bomb.polvo.enabled);
        game.Run("wait 1");
        Assert.False(bomb);
        // At 0.005 s frames the throw is as strong as at the start's 0.02 s frames.
        Scenes.bombs.num = 1;
        // The throw key is pressed directly. Twenty 0.005 s frames run 0.1 s, the same wait used
        // before the first throw was measured.
        Input.keys.Add("2");
        for (int i = 0; i < 20; i++) Engine.Frame(0.005f);
        // The tolerance is a tenth of the first throw: for example, a throw of 8 accepts 7.2
        // through 8.8.
        Assert.Equal(thrown, GameObject.Find("bomba_lanzada").GetComponent<bomba_parabolica>().rg.velocity.x, thrown / 10);
    }

    [Fact]
    public void TheFlagShowsItsParticlesOnce()
    {
        PlayFrom(29);
        var particles = GameObject.Find("bandera").GetComponent<bander_script>().particulas;
        game.Run("right 20");
        Assert.True(particles.activeSelf);
        game.Run("wait 2");
        Assert.False(particles.activeSelf);
        game.Run("left 10");
        game.Run("right 10");
        Assert.False(particles.activeSelf);
    }

    [Fact]
    public void TheGoalTakesThePlayerToTheEndAndShowsTheWinPanel()
    {
        var player = PlayFrom(58);
        // Setting the collector's label beforehand lets the test check that the win panel copies
        // it into monedas_total.
        Scenes.collector.num_ui.text = "7";
        game.Run("right 15");
        // Touching the goal takes control away. The win panel stays hidden at 2 s, is shown by 3.5
        // s, and the player keeps walking past x 62.
        Assert.False(player.mover);
        Assert.Contains("win=hidden", game.Run("wait 2"));
        Assert.Equal("7", Scenes.goal.monedas_total.text);
        Assert.Contains("win=shown", game.Run("wait 1.5"));
        Assert.True(player.transform.position.x > 62 && player.anim.GetBool("caminar"));
    }

    [Fact]
    public void TheOptionsButtonTogglesThePanel()
    {
        // Run reports a button missing from the current scene, or an unknown command, as text
        // rather than failing.
        Assert.Equal("no button options in scene Logo", game.Run("click options"));
        Assert.Equal("unknown command: jump", game.Run("jump"));
        Play();
        Assert.Contains("options=shown", game.Run("click options"));
        Assert.Contains("options=hidden", game.Run("click options"));
    }

    // Walks left through the arena's entry and waits until the boss has started.
    Boss_controller EnterArena()
    {
        Play();
        game.Run("left 120");
        // Ten seconds matches the delay after which the next test expects the boss to have
        // started.
        game.Run("wait 10");
        return Scenes.boss;
    }

    /// <summary>
    /// ~0 sets every layer bit. The first collider within 0.3 of (x, 0.25) that has an item_caido
    /// supplies the result, and no match gives null.
    /// </summary>
    static item_caido ItemAt(float x) => System.Array.Find(
        Physics2D.OverlapCircleAll(new Vector2(x, 0.25f), 0.3f, ~0), c => c.GetComponent<item_caido>())?.GetComponent<item_caido>();

    [Fact]
    public void TheArenaStartsTheBossAfterTenSecondsAndDropsItems()
    {
        Play();
        game.Run("left 120");
        var entry = GameObject.Find("entrada_jefe").GetComponent<activar_boss>();
        // Entering the arena marks item 2, shows the boss health, and makes the entry box solid by
        // clearing isTrigger.
        Assert.True(entry.items[2].actividado && entry.vida_boss.activeSelf && !entry.box.isTrigger);
        // After the entry turns solid, walking right 60 leaves the player at x -8.00, in the
        // two-decimal format of the status line.
        Assert.Contains("pos=(-8.00", game.Run("right 60"));
        Assert.False(Scenes.boss.iniciar);
        game.Run("wait 10");
        Assert.True(Scenes.boss.iniciar);
        game.Run("wait 5.5");
        var kept = ItemAt(-26);
        var taken = ItemAt(-14);
        // The item left untouched turns into a kinematic trigger. The other targets the collector,
        // and it starts to fly only after the player stands on it.
        Assert.True(kept.box.isTrigger && kept.rg.isKinematic && taken.moneda.recolector == Scenes.collector.transform);
        Scenes.player.transform.position = new Vector3(-14, 0.5f, 0);
        game.Run("wait 0.1");
        Assert.True(taken.moneda.mover);
        game.Run("wait 6.5");
        Assert.True(kept);
        game.Run("wait 1.5");
        // The kept item still exists 6.6 s after the player touches the other, and both are gone
        // 1.5 s later.
        Assert.False(kept || taken);
    }

    [Fact]
    public void TheBossHopsThenJumpsToTheSkyAboveThePlayerAndFalls()
    {
        var boss = EnterArena();
        float highest = 0;
        bool turned = false;
        while (!boss.salto_rastreo)
        {
            game.Frames(1);
            if (boss.caminar) highest = System.Math.Max(highest, boss.transform.position.y);
            turned |= boss.direccion != 1;
            // contador_salto is checked each frame while waiting for the tracking jump, and must
            // stay below 10.
            Assert.True(boss.contador_salto < 10);
        }
        Assert.True(highest > 10 && turned);
        game.Run("wait 2.5");
        // The tracking jump ends above the player's x, at height 10, and lands near y 1 within the
        // next 1.5 s.
        Assert.Equal(Scenes.player.transform.position.x, boss.transform.position.x, 0);
        Assert.Equal(10, boss.transform.position.y, 0);
        game.Run("wait 1.5");
        Assert.Equal(1, boss.transform.position.y, 1);
    }

    [Fact]
    public void FoamHurtsTheBossThroughItsPhasesUntilItDies()
    {
        var boss = EnterArena();
        Scenes.player.transform.position = new Vector3(-22.2f, 0.5f, 0);
        game.Run("right 1");
        Input.down.Add("Jump");
        Input.held.Add("Jump");
        game.Frames(3);
        Assert.Equal(Color.red, boss.sprite_boss.color);
        game.Frames(10);
        game.Frames(1);
        // Foam tints the boss red within 3 frames. After 14 frames the health field and the slider
        // both read 9.5.
        Assert.Equal((9.5f, 9.5f), (boss.vida_enemigo, boss.vida_ui.value));
        Input.held.Remove("Jump");
        boss.vida_enemigo = 5;
        game.Frames(1);
        // Dropping health to 5 gives attack 1, walk speed 0.5, fall gravity 20 and color_2. Health
        // 3 gives attack 2, speed 0.1, gravity 21 and color_3.
        Assert.Equal((1, 0.5f, 20, boss.color_2), (boss.num_ataque, boss.speed_walk, boss.gravedad_caida, boss.color_sprite));
        boss.vida_enemigo = 3;
        game.Frames(1);
        Assert.Equal((2, 0.1f, 21, boss.color_3), (boss.num_ataque, boss.speed_walk, boss.gravedad_caida, boss.color_sprite));
        boss.vida_enemigo = 0;
        game.Run("wait 0.6");
        // At zero health the curtain queues Inicio while the boss still exists. The boss is gone
        // half a second later, and the scene becomes Inicio.
        Assert.True(boss && Scenes.curtain.nombre_escena == "Inicio");
        game.Run("wait 0.5");
        Assert.False(boss);
        Assert.StartsWith("scene=Inicio", game.Run("wait 2"));
    }

    [Fact]
    public void TheFlyingBossHoversOverThePlayerAndSwoopsAfterElevenHits()
    {
        Play();
        game.Run("left 120");
        var flyer = GameObject.Find("enemy_boss");
        var body = flyer.GetComponent<Enemy_boss>().boss;
        game.Run("wait 8");
        // After 8 s the flying boss hovers over the player's x at about height 11.5.
        Assert.Equal(Scenes.player.transform.position.x, body.position.x, 0);
        Assert.Equal(11.5f, body.position.y, 0);
        // Eleven one-second foam bursts set ataque, and within a second the body drops below y 6.
        for (int i = 0; i < 11; i++) game.Run("fire 1");
        Assert.True(flyer.GetComponent<Enemy_boss>().ataque);
        game.Run("wait 1");
        Assert.True(body.position.y < 6);
    }
}
