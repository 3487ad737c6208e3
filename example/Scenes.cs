// The scenes Logo, Inicio and Nivel, built in code as the editor's scene files would hold them:
// objects, components, inspector values and links, and the animator controllers' states.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public const int Ground = 8;
    /// <summary>
    /// Maps a button name used by the click command to what the button does; Fade clears it, so it
    /// holds only the buttons of the scene built last.
    /// </summary>
    public static readonly Dictionary<string, Action> buttons = new Dictionary<string, Action>();
    /// <summary>
    /// These statics are reassigned each time their scene is built and otherwise still point at
    /// objects removed by the last load, which then test false unless kept by DontDestroyOnLoad.
    /// </summary>
    public static fade curtain;
    public static Text nameField;
    public static Player_Controller player;
    public static contador_items collector, lives, alcohol, bombs;
    public static barra_poder bar;
    public static UI_script hud;
    public static win_game goal;
    public static Boss_controller boss;
    public static Transform flyer;

    public static void Register()
    {
        SceneManager.scenes["Logo"] = Logo;
        SceneManager.scenes["Inicio"] = Inicio;
        SceneManager.scenes["Nivel"] = Nivel;
    }

    /// <summary>
    /// The position is set before the parent, and the parent setter keeps the world position, so x
    /// and y are world coordinates even for a child: pies at (0, 0) under the player at (0, 0.5)
    /// gets local offset (0, -0.5).
    /// </summary>
    public static GameObject Obj(string name, float x, float y, Transform parent = null, string tag = "Untagged", bool active = true)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, 0);
        o.transform.parent = parent;
        // An inactive object stays in the scene but is skipped by the frame loop and physics until
        // activated.
        o.SetActive(active);
        return o;
    }

    public static BoxCollider2D Box(GameObject o, float w, float h, bool trigger = false)
    {
        var box = o.AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h);
        box.isTrigger = trigger;
        return box;
    }

    // Ground, walls and ledges: solid boxes on the Ground layer.
    public static GameObject Solid(string name, float x, float y, float w, float h, string tag = "Untagged")
    {
        var o = Obj(name, x, y, null, tag);
        // Layer 8 is what the masks 1 << Ground, value 256, given to the player, enemies and boss
        // find in their ground checks; having no Rigidbody2D makes the box one that physics pushes
        // dynamic bodies out of.
        o.layer = Ground;
        Box(o, w, h);
        return o;
    }

    public static Rigidbody2D Body(GameObject o, float gravity = 1, bool kinematic = false)
    {
        var body = o.AddComponent<Rigidbody2D>();
        body.gravityScale = gravity;
        body.isKinematic = kinematic;
        return body;
    }

    public static Text Label(string name, string text)
    {
        var label = Obj(name, 0, 0).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static fade Fade()
    {
        var o = Obj("fade", 0, 0);
        var f = o.AddComponent<fade>();
        f.textura = o.AddComponent<Image>();
        f.textura.color = Color.black;
        buttons.Clear();
        return curtain = f;
    }

    static void Logo()
    {
        var f = Fade();
        var logo = Obj("logo", 0, 0).AddComponent<logo_script>();
        logo.cortina = f;
        logo.next_scene = "Inicio";
        // A state with no parameter holds while the object is active; 2 seconds in, about 100
        // frames, the animator sends cambio to the logo's scripts.
        logo.gameObject.AddComponent<Animator>().AddState("logo", null, null, (2f, "cambio"));
    }

    static void Inicio()
    {
        var f = Fade();
        var datos = Obj("No_destruir", 0, 0).AddComponent<Datos_guardar>();
        datos.nombre = "Jugador";
        // The same Text is the script's escrito and the static nameField, so the type command
        // writes into the Text the script holds.
        datos.escrito = nameField = Label("nombre", "");
        buttons["save"] = datos.guardar_datos;
        buttons["play"] = () => f.cambio_activado("Nivel");
    }

    static GameObject Pickup(string name, float x, string tag)
    {
        var o = Obj(name, x, 0.5f, null, tag);
        Box(o, 0.5f, 0.5f, true);
        // The collector must already exist when a pickup is built; Nivel creates it before its
        // pickups.
        o.AddComponent<moneda_script>().recolector = collector.transform;
        return o;
    }

    static contador_items Counter(GameObject on, string tag, string text)
    {
        var c = on.AddComponent<contador_items>();
        c.name_tag = tag;
        c.num_ui = Label("texto_" + tag, text);
        c.num = int.Parse(text);
        return c;
    }

    static Enemy_Controller Enemy(string name, float x, float y, Vector2 from, Vector2 to)
    {
        var o = Obj(name, x, y, null, "Enemy");
        Box(o, 1, 1);
        Body(o, 0);
        o.AddComponent<SpriteRenderer>();
        o.AddComponent<NavMeshAgent>().speed = 2;
        var e = o.AddComponent<Enemy_Controller>();
        e.checker = Obj("checker", x, y - 0.5f, o.transform).transform;
        e.whatIsGround = 1 << Ground;
        e.activar = true;
        e.pos_des = new[] { Obj(name + "_a", from.x, from.y).transform, Obj(name + "_b", to.x, to.y).transform };
        // The death object starts inactive, so its animator runs only once it is activated and
        // sends destruir 0.5 seconds later; it links to hud, so Nivel must build hud before any
        // enemy.
        e.anim = Obj("muerte_" + name, x, y, o.transform, active: false);
        var death = e.anim.AddComponent<destruir_enemy>();
        death.enemigo = o;
        death.contador_muertes = hud;
        death.is_enemy = true;
        e.anim.AddComponent<Animator>().AddState("muerte", null, null, (0.5f, "destruir"));
        return e;
    }

    static void Nivel()
    {
        var f = Fade();
        // Centred at y -5 with height 10, both grounds have their top at y 0; suelo spans x -45 to
        // 40 and suelo_2 43 to 75, leaving a 3 unit gap.
        Solid("suelo", -2.5f, -5, 85, 10);
        Solid("suelo_2", 59, -5, 32, 10);

        hud = Obj("HUD", 0, 0).AddComponent<UI_script>();
        hud.con_enemigo = Label("muertes", "0");
        hud.monedotas_items = new[] { Obj("monedota_1", 0, 0), Obj("monedota_2", 0, 0), Obj("monedota_3", 0, 0) };
        hud.panel_opciones = Obj("opciones", 0, 0, null, active: false);
        hud.elName = Label("nombre_1", "Jugador");
        hud.name_2 = Label("nombre_2", "Jugador");
        buttons["options"] = hud.opciones;

        var p = Obj("Player", 0, 0.5f, null, "Player");
        Box(p, 1, 1);
        Body(p);
        player = p.AddComponent<Player_Controller>();
        player.speed = 5;
        player.jump_force = 8;
        player.mover = true;
        player.facingRight = true;
        player.pos = Obj("pies", 0, 0, p.transform).transform;
        player.radio = 0.1f;
        player.what_is_ground = 1 << Ground;
        // Built at world (1.2, 0.5), the weapon sits 1.2 units ahead of the player's centre; its
        // offset is scaled by the player's localScale.x, so a flip to -1 moves it to the other
        // side.
        player.arma = Obj("arma", 1.2f, 0.5f, p.transform, "espuma_fuego");
        Box(player.arma, 1.5f, 1, true);
        player.polvo_salto = Obj("polvo_salto", 0, 0, p.transform, active: false);
        player.polvo_salto.AddComponent<polvo_salto>();
        player.polvo_salto.AddComponent<Animator>().AddState("polvo", null, null, (0.3f, "polvo"));
        // atacado holds while the bool atacado is set; the 0 second event fires in its first
        // frame, and both 0.5 second events fire in one frame, in the order given.
        p.AddComponent<Animator>().AddState("atacado", "atacado", null,
            (0f, "para_quitar_vida"), (0.5f, "quitar_vida"), (0.5f, "para_no_quitar_vida"));

        // The collector is a child twelve units above the player's centre; its kinematic body is
        // what lets the triggers of the pickups, which have no body, report contacts with it.
        var c = Obj("recolector", 0, 12.5f, p.transform, "recolector");
        Box(c, 2, 2, true);
        Body(c, 0, true);
        collector = Counter(c, "moneda", "0");
        collector.monedotas = true;
        hud.monedotas = collector;

        var cortina = Obj("cortina", 0, 0, null, active: false).AddComponent<logo_script>();
        cortina.cortina = f;
        cortina.gameObject.AddComponent<Animator>().AddState("cortina", null, null, (1f, "cambio"));
        player.vida = lives = p.AddComponent<contador_items>();
        lives.corazones = new[] { Obj("corazon_1", 0, 0), Obj("corazon_2", 0, 0), Obj("corazon_3", 0, 0) };
        lives.cortina = cortina;

        bar = player.barra_power = Obj("barra_poder", 0, 0.5f).AddComponent<barra_poder>();
        bar.pos_player = p.transform;
        bar.slider = bar.gameObject.AddComponent<Slider>();
        bar.spriteUno = Obj("barra_fondo", 0, 0).AddComponent<Image>();
        bar.spriteTwo = Obj("barra_relleno", 0, 0).AddComponent<Image>();
        bar.color_one = new Color(0.2f, 0.8f, 0.2f);
        bar.color_two = Color.white;
        bar.desvanecer = Color.clear;
        bar.numero = 10;
        alcohol = bar.alcohol_ui = Counter(p, "alcohol", "1");
        alcohol.arma = true;
        alcohol.barra_power = bar;

        bombs = Counter(p, "bomba", "0");
        bombs.num_bomba = 2;
        bombs.trans_bomba = Obj("trans_bomba", 0.6f, 1, p.transform).transform;
        var thrown = new bomba_parabolica[3];
        for (int i = 0; i < 3; i++)
        {
            // Built far below the level and then taken out of the scene by Engine.Asset together
            // with their explosion children, the three bombs stay out of the frame loop and serve
            // as originals for Instantiate.
            var b = Obj("bomba_lanzada", 0, -100);
            Box(b, 0.4f, 0.4f, true);
            thrown[i] = b.AddComponent<bomba_parabolica>();
            thrown[i].rg = Body(b);
            thrown[i].direccion = -2;
            thrown[i].polvo = Obj("explosion", 0, -100, b.transform).AddComponent<Animator>();
            thrown[i].polvo.enabled = false;
            Engine.Asset(b);
        }
        bombs.bombas = thrown[0].gameObject;
        (player.bomba_1, player.bomba_2, player.bomba_3) = (thrown[0], thrown[1], thrown[2]);

        Pickup("moneda_1", 3, "moneda");
        Pickup("moneda_2", 4, "moneda");
        Pickup("monedota", 6, "monedota");
        Pickup("vida", 8, "item");
        Pickup("alcohol", 10, "alcohol");
        Pickup("bomba", 12, "bomba");

        Enemy("enemigo_h", 17, 0.5f, new Vector2(15, 0.5f), new Vector2(19, 0.5f)).horizontal = true;
        var v = Enemy("enemigo_v", 23, 0.5f, new Vector2(23, 2.5f), new Vector2(23, 0.5f));
        v.vertical = true;
        v.tiempo_espera = 3;

        // A non-trigger box with no body on the default layer blocks the player as a wall, but
        // ground checks, which look at layer 8, do not find it.
        var o = Obj("obstaculo", 27, 0.5f);
        Box(o, 1, 1);
        var obst = o.AddComponent<Obst_enemy>();
        obst._player = player;
        obst.derecha = true;
        obst.speed = 3;

        var flag = Obj("bandera", 31, 1).AddComponent<bander_script>();
        Box(flag.gameObject, 0.5f, 2, true);
        flag.particulas = Obj("particulas", 31, 2, flag.transform, active: false);
        flag.tiempo = 2;

        // The 3 by 1 trigger centred at x 41.5 spans 40 to 43, exactly the gap between the two
        // grounds.
        var pit = Obj("abismo", 41.5f, -3, null, "muerte").AddComponent<muerte>();
        Box(pit.gameObject, 3, 1, true);
        pit.player = p.transform;
        pit.revivir = Obj("revivir", 37, 1).transform;

        Solid("pared_1", 48, 2, 1, 4, "pared_derecha");
        Solid("pared_2", 53, 1, 1, 2, "pared_izquierda");

        goal = Obj("meta", 60, 1.5f).AddComponent<win_game>();
        Box(goal.gameObject, 1, 3, true);
        goal.player_trans = p.transform;
        goal.player_script = player;
        goal.pos_final = Obj("pos_final", 64, 0.5f).transform;
        goal.win = Obj("panel_win", 0, 0, null, active: false);
        goal.numero_monedas = collector;
        goal.monedas_total = Label("monedas_total", "0");
        // Built last because it reads player and the bar field, both set above.
        Arena(f);
    }

    // The boss arena, left of the start: x from -31 to -9, its entry at -7.
    static void Arena(fade f)
    {
        // The left wall spans y 0 to 30; the right one, centred at 16.25 with height 29.5, spans
        // 1.5 to 31, leaving 1.5 units open above the ground.
        Solid("pared_arena_1", -31, 15, 1, 30, "pared");
        Solid("pared_arena_2", -9, 16.25f, 1, 29.5f, "pared");
        var o = Obj("jefe", -20, 1, null, "Enemy");
        Box(o, 2, 2);
        Body(o);
        o.AddComponent<SpriteRenderer>();
        var anim = o.AddComponent<Animator>();
        // The first state whose bool is set wins, so muerte takes priority over salto and salto
        // over caminar; in muerte, cambio is sent at 0.5 seconds and muerte at 1.
        anim.AddState("muerte", "muerte", null, (0.5f, "cambio"), (1f, "muerte"));
        anim.AddState("salto", "salto", new Jump(), (0.3f, "salto_up"));
        anim.AddState("caminar", "caminar", new Walking());
        boss = o.AddComponent<Boss_controller>();
        boss.direccion = 1;
        boss.caminar = true;
        boss.vida_enemigo = 10;
        boss.cuantos_saltos = 3;
        boss.pos = Obj("pies_jefe", -20, 0, o.transform).transform;
        boss.radio = 0.1f;
        boss.what_is_ground = 1 << Ground;
        boss.sombra = Obj("sombra", -20, 0.05f).transform;
        boss.pos_sky = Obj("cielo", -20, 10).transform;
        boss.pos_player = player.transform;
        boss.ui_win = f;
        (boss.color_1, boss.color_2, boss.color_3) = (Color.white, new Color(1, 0.6f, 0.2f), new Color(0.6f, 0.1f, 0.6f));
        var bar = Obj("vida_jefe", 0, 0, null, active: false);
        boss.vida_ui = bar.AddComponent<Slider>();

        var items = new[] { Drop("item_moneda", "moneda"), Drop("item_vida", "item"), Drop("item_alcohol", "alcohol") };
        // The 1 by 30 trigger at x -7 spans y 0 to 30, two units right of the arena's right wall.
        var entry = Obj("entrada_jefe", -7, 15).AddComponent<activar_boss>();
        entry.box = Box(entry.gameObject, 1, 30, true);
        entry.boss = boss;
        entry.vida_boss = bar;
        entry.items = new aparecer_items[3];
        for (int i = 0; i < 3; i++)
        {
            entry.items[i] = Obj("aparecer_items_" + (i + 1), -26 + 6 * i, 8).AddComponent<aparecer_items>();
            entry.items[i].items = items;
            // Scenes.bar names the static power bar, because the local bar above holds the boss
            // health bar object.
            entry.items[i].barra = Scenes.bar;
        }

        // The 20 by 3 trigger spans x -30 to -10 and y 0 to 3, the arena floor between its walls;
        // its kinematic body lets it report contacts with bodiless boxes too.
        var post = Obj("enemy_boss", -20, 1.5f);
        Box(post, 20, 3, true);
        Body(post, 0, true);
        var flyer = post.AddComponent<Enemy_boss>();
        flyer.perseguir = true;
        flyer.boss = Scenes.flyer = Obj("jefe_volador", -20, 12).transform;
        flyer.anim = flyer.boss.gameObject.AddComponent<Animator>();
        flyer.player = player.transform;
        flyer.speed = 2;
    }

    static GameObject Drop(string name, string tag)
    {
        var o = Obj(name, 0, 0, null, tag);
        // A non-trigger box with a dynamic body makes a dropped item fall and come to rest on the
        // ground; Engine.Asset keeps the original out of the scene as an asset to copy.
        Box(o, 0.5f, 0.5f);
        Body(o);
        o.AddComponent<item_caido>().nombre_recolector = "recolector";
        o.AddComponent<moneda_script>();
        Engine.Asset(o);
        return o;
    }
}
