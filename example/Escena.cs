// The host's part of SampleScene: Unity scenes are not written, so this builds in code what the scene held,
// with the values that its inspector would give.
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Escena
{
    // Registers SampleScene (so that inici reloads it), loads it and runs its first frame, as Unity does at start.
    public static void Iniciar()
    {
        // Time is static and outlives a scene, so a timeScale left from earlier play in this
        // process would otherwise carry into the new game; at 0 every frame's deltaTime would be
        // 0.
        Time.timeScale = 1f;
        // SceneManager keeps the builder by name, so any later LoadScene("SampleScene") clears the
        // scene and calls Construir again.
        SceneManager.scenes["SampleScene"] = Construir;
        // LoadScene only records the name. The first Frame runs on whatever is already there and
        // builds the scene at its end; the second sends Start to every new script and runs their
        // first Update.
        SceneManager.LoadScene("SampleScene");
        Engine.Frame();
        Engine.Frame();
    }

    /// <summary>
    /// A mida above 0 gives a square box collider mida on each side, and 0 leaves the object
    /// without one. With prefab set, the object stays out of the scene list, so only its
    /// Instantiate copies take part.
    /// </summary>
    static GameObject Objecte(string nom, string tag, float x, float y, float mida = 0f, bool trigger = false, bool prefab = false)
    {
        var objecte = new GameObject(nom, prefab) { tag = tag };
        objecte.transform.position = new Vector3(x, y, 0f);
        if (mida > 0f) Collider(objecte, mida, mida, trigger);
        return objecte;
    }

    static void Collider(GameObject objecte, float amplada, float alcada, bool trigger)
    {
        var collider = objecte.AddComponent<Collider2D>();
        collider.size = new Vector2(amplada, alcada);
        collider.isTrigger = trigger;
    }

    static GameObject Prefab(string nom, string tag = "Untagged", float mida = 0f, bool trigger = false, bool rigidbody = false)
    {
        var prefab = Objecte(nom, tag, 0f, 0f, mida, trigger, true);
        if (rigidbody) prefab.AddComponent<Rigidbody2D>();
        return prefab;
    }

    /// <summary>
    /// The fields are set through dynamic, so each name is resolved at run time against T, and a
    /// field that T lacks throws when the scene is built. Every enemy is a solid 0.8 box tagged
    /// Enemig with a Rigidbody2D.
    /// </summary>
    static dynamic Enemic<T>(string nom, float velocitat, GameObject exp, GameObject explosio) where T : MonoBehaviour, new()
    {
        dynamic enemic = Prefab(nom, "Enemig", 0.8f, false, true).AddComponent<T>();
        enemic.velocitatEnemic = velocitat;
        enemic.cadaver = 1f;
        enemic.Exp = exp;
        enemic.explosio = explosio;
        return enemic;
    }

    static GameObject Panel(string nom, bool visible)
    {
        // A panel is a bare object whose activeSelf stands for whether it is shown, which is how
        // Estat reads it.
        var panel = new GameObject(nom);
        panel.SetActive(visible);
        return panel;
    }

    static T UI<T>(string nom) where T : Component, new() => new GameObject(nom).AddComponent<T>();

    /// <summary>
    /// Run by LoadPending after Engine.Clear on every load of SampleScene, so each reload builds
    /// fresh objects and fresh prefabs that refer only to each other.
    /// </summary>
    public static void Construir()
    {
        var explosio = Prefab("Explosio");
        var exp = Prefab("Exp", mida: 0.4f);
        exp.AddComponent<Exp>();
        var healt = Prefab("Healt", mida: 0.6f);
        healt.AddComponent<Healt>();

        var jugador = Objecte("Jugador", "Player", 0f, 0f, 1f);
        jugador.AddComponent<Rigidbody2D>();
        jugador.AddComponent<Animator>();
        var j = jugador.AddComponent<Jugador>();
        j.velocitat = 5f;
        j.velocitatDispar = 10f;
        j.prefabBala = Prefab("Bala", "Bala", 0.3f, true, true);
        j.aniMort = Prefab("AnimacioMort");
        j.DanyEnemig1 = 5f;
        j.DanyEnemig2Bala = 20f;

        // Magic starts 6 above the origin as a 1.5 trigger and is switched off at once. Inactive
        // objects get no Start, updates or contacts, and are not found by tag until
        // SetActive(true); Enemig4 gets a reference to it below.
        var magic = Objecte("Magic", "Untagged", 0f, 6f, 1.5f, true);
        var m = magic.AddComponent<Magic>();
        m.offset = new Vector3(0f, 1f, 0f);
        m.smoothSpeed = 2f;
        // Enemic returns the script, so .gameObject gives the prefab object itself.
        m.prefabEsquelet = Enemic<Enemig3>("Esquelet", 1.2f, exp, explosio).gameObject;
        magic.SetActive(false);

        var e1 = Enemic<Enemig1>("Enemig1", 1.5f, exp, explosio);
        e1.Healt = healt;
        var e2 = Enemic<Enemig2>("Enemig2", 1f, exp, explosio);
        e2.proyectilPrefab = Prefab("BalaEnemiga", "BalaEnemiga", 0.3f, true, true);
        var e4 = Enemic<Enemig4>("Enemig4", 1f, exp, explosio);
        e4.Magic = magic;
        e4.vidaMaxima = 500f;

        var spawner = new GameObject("Spawner").AddComponent<Spawner>();
        spawner.Enemies = e1.gameObject;
        spawner.Enemies2 = e2.gameObject;
        spawner.Enemies4 = e4.gameObject;
        // Six spawn points (the four corners and the top and bottom middles) are made as scene
        // objects with no collider; only their transforms are kept.
        spawner.puntsAparicio = new[] { (-10f, 6.5f), (10f, 6.5f), (-10f, -6.5f), (10f, -6.5f), (0f, 6.5f), (0f, -6.5f) }
            .Select(p => Objecte("PuntAparicio", "Untagged", p.Item1, p.Item2).transform).ToArray();

        // Azada is a 1x1 trigger 2.5 above the player's start, and starts inactive like Magic.
        var azada = Objecte("Azada", "azada", 0f, 2.5f, 1f, true);
        var hacada = azada.AddComponent<Hacada>();
        hacada.jugador = jugador;
        hacada.velocidadRotacion = 180f;
        azada.SetActive(false);

        // Each border: a trigger for what crosses it (bullets, enemies) and a solid box for what bumps into it.
        foreach (var (x, y, amplada, alcada) in new[] { (-12f, 0f, 1f, 17f), (12f, 0f, 1f, 17f), (0f, 8f, 25f, 1f), (0f, -8f, 25f, 1f) })
        {
            // Both boxes sit on one object, and Physics skips pairs on the same object, so they
            // never touch each other. The left border, 1 wide and 17 tall at x = -12, covers x
            // -12.5 to -11.5 and y -8.5 to 8.5, meeting the 25-wide ones at y = ±8.
            var bordes = Objecte("Bordes", "Bordes", x, y);
            bordes.AddComponent<Bordes>();
            Collider(bordes, amplada, alcada, true);
            Collider(bordes, amplada, alcada, false);
        }

        var camera = Objecte("Main Camera", "MainCamera", 0f, 0f);
        camera.transform.position = new Vector3(0f, 0f, -10f);
        var seguir = camera.AddComponent<CameraFollow>();
        seguir.target = jugador.transform;
        seguir.offset = new Vector3(0f, 0f, -10f);
        seguir.smoothSpeed = 5f;

        Objecte("Mag", "Untagged", 5f, 4f, 0.6f).AddComponent<mag>();
        foreach (var (x, y) in new[] { (-6f, 3f), (6f, -3f), (-4f, -5f) }) Objecte("Tumba", "Tumba", x, y, 1f);

        var gm = new GameObject("GameManager").AddComponent<gamemanager>();
        gm.Jugador = j;
        gm.spawner = spawner;
        gm.Azada = hacada;
        gm.enemig2 = e2;
        gm.AzadaObject = azada;
        // Both are set to 1000 in one chained assignment, so the game starts at full health.
        gm.vidaActual = gm.vidaMaxima = 1000f;
        gm.ExisPeVelocitat = 10f;
        gm.vidasAzadMes = 3;
        gm.dispararAprop = true;
        gm.barraVida = Panel("BarraVida", true);
        gm.vidaIMG = gm.barraVida.AddComponent<Image>();
        gm.ExperienciaIMG = UI<Image>("BarraExperiencia");
        gm.panelKills = Panel("PanelKills", true);
        gm.puntuacioE1 = UI<Text>("MortsE1");
        gm.puntuacioE2 = UI<Text>("MortsE2");
        gm.puntuacioE3 = UI<Text>("MortsE3");
        gm.puntuacioTXT = UI<Text>("Puntuacio");
        // Text starts empty here, so the score is seeded with "0" for Estat to print.
        gm.puntuacioTXT.text = "0";
        gm.puntuacioRecord = UI<Text>("Record");
        gm.puntuacioActualTXT = UI<Text>("PuntuacioFinal");
        gm.panelGameOver = Panel("PanelGameOver", false);
        gm.menuPause = Panel("MenuPausa", false);
        // Objects here have no parents, so this panel counts as shown on its own even though
        // MenuPausa starts hidden.
        gm.menuPauseSecundario = Panel("MenuPausaSecundari", true);
        gm.panelScreen = Panel("PanelPantalla", false);
        gm.upgradeMenu = Panel("MenuMillores", false);
        gm.toggle = UI<Toggle>("PantallaCompleta");
        gm.resolucionesDropDown = UI<TMP_Dropdown>("Resolucions");
    }
}
