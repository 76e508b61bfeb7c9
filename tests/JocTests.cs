// One test per thing the game does, then the rules that they rest on. Each starts SampleScene through the example
// and drives it with the example's commands, frame by frame, with a PlayerPrefs file of its own.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The tests share static state (Time, Screen, PlayerPrefs, Input, Application, the active scene),
/// so parallel runs are switched off above and each test rebuilds the scene it needs.
/// </summary>
public class JocTests : IDisposable
{
    /// <summary>
    /// Each call to Iniciar replaces this with the gamemanager of the scene it just built, so
    /// references taken before a restart point at the old scene.
    /// </summary>
    gamemanager gm;

    /// <summary>
    /// xUnit builds a new instance for every test. The temp file starts empty, so PlayerPrefs,
    /// seeing a new path, loads an empty dictionary, and values set before Iniciar are read by the
    /// scene without any Save. quitRequested is static and is reset here so that one test's quit
    /// does not leak into the next.
    /// </summary>
    public JocTests()
    {
        PlayerPrefs.path = Path.GetTempFileName();
        Application.quitRequested = false;
    }

    /// <summary>
    /// Deletes only the file; PlayerPrefs keeps its in-memory values until the next test changes
    /// the path.
    /// </summary>
    public void Dispose() => File.Delete(PlayerPrefs.path);

    /// <summary>
    /// With enemics false, the scene is quieted after start: the spawner's Enemig1Top is zeroed,
    /// auto-fire is off and every object tagged Enemig is destroyed, so a test places exactly the
    /// enemies it checks.
    /// </summary>
    void Iniciar(bool enemics = true)
    {
        Escena.Iniciar();
        gm = Object.FindObjectOfType<gamemanager>();
        if (enemics) return;
        gm.spawner.Enemig1Top = 0;
        gm.dispararAprop = false;
        foreach (var e in GameObject.FindGameObjectsWithTag("Enemig")) Object.Destroy(e);
    }

    /// <summary>
    /// Ordre fails the test if Program.Ordre rejects the command. The commands used are "wait N",
    /// "move x y N", "key Escape" and "click Name" with optional arguments.
    /// </summary>
    static void Ordre(string ordre) => Assert.True(Program.Ordre(ordre));
    static GameObject Jugador => GameObject.FindGameObjectWithTag("Player");
    static GameObject Posar(GameObject prefab, float x, float y) => Object.Instantiate(prefab, new Vector3(x, y, 0f), Quaternion.identity);
    /// <summary>
    /// Copies are counted by the name they carry, the prefab name followed by "(Clone)", so the
    /// prefab itself is not counted. Example: two explosions give Quants("Explosio") == 2.
    /// </summary>
    static int Quants(string prefab) => Engine.Active().Count(o => o.name == prefab + "(Clone)");
    GameObject E1 => gm.spawner.Enemies;
    /// <summary>
    /// The orb prefab is reached through E1's Exp, the same prefab the spawner's enemies drop.
    /// </summary>
    GameObject Orbe => E1.GetComponent<Enemig1>().Exp;

    [Fact]
    public void StartShowsTheRecordTheScreenAndTheSavedResolution()
    {
        // These values sit in the in-memory dictionary before Iniciar, so the scene reads record
        // 77 and resolution index 1 while it starts.
        PlayerPrefs.SetInt("record", 77);
        PlayerPrefs.SetInt("numeroResolucion", 1);
        Iniciar(enemics: false);
        Assert.Equal("77", gm.puntuacioRecord.text);
        Assert.Equal(Screen.fullScreen, gm.toggle.isOn);
        Assert.Equal(new[] { "800 x 600", "1280 x 720", "1920 x 1080" }, gm.resolucionesDropDown.options);
        Assert.Equal(1, gm.resolucionesDropDown.value);
        Assert.Equal(900f, gm.vidaActual);
        // With AzadaRota set, the hoe is hidden after 170 frames and shown again by 185.
        gm.AzadaRota = true;
        Ordre("wait 170");
        Assert.False(gm.AzadaObject.activeSelf);
        Ordre("wait 15");
        Assert.True(gm.AzadaObject.activeSelf);
    }

    [Fact]
    public void ThePlayerMovesRunsAndTheCameraFollows()
    {
        Iniciar();
        var camera = Object.FindObjectOfType<CameraFollow>().transform;
        Ordre("move 1 0 60");
        // Sixty frames of rightward input put the player at x≈5 (to one decimal place). The camera
        // lags behind at 1 to 4.9, keeps z at −10, and isRunning clears on the first frame without
        // input.
        Assert.Equal(5f, Jugador.transform.position.x, 1);
        Assert.True(Jugador.GetComponent<Animator>().GetBool("isRunning"));
        Assert.InRange(camera.position.x, 1f, 4.9f);
        Assert.Equal(-10f, camera.position.z, 3);
        Ordre("wait 1");
        Assert.False(Jugador.GetComponent<Animator>().GetBool("isRunning"));
    }

    [Fact]
    public void AutoFireAimsAtTheNearestEnemyAndOnlyWhenThereIsOne()
    {
        Iniciar(enemics: false);
        gm.dispararAprop = true;
        // 130 frames with no enemy must produce no bullet, so auto-fire depends on a target
        // existing.
        Ordre("wait 130");
        Assert.Equal(0, Quants("Bala"));
        Posar(E1, -6f, 0f);
        Posar(E1, 3f, 0f);
        // The loop waits one frame at a time and stops at the first bullet, so that bullet is the
        // one checked. The enemies are at x=−6 and x=3; a velocity of +10 in x means the shot went
        // toward the nearer one, at 3.
        for (int i = 0; i < 130 && Quants("Bala") == 0; i++) Ordre("wait 1");
        var bala = GameObject.FindGameObjectWithTag("Bala").GetComponent<Rigidbody2D>();
        Assert.Equal(10f, bala.velocity.x, 2);
    }

    [Fact]
    public void WavesKeepTheirCapsRefillAndBringE2AndE4()
    {
        Iniciar();
        gm.dispararAprop = false;
        var spawner = gm.spawner;
        // After 600 frames the first wave holds 10 E1 and no E2. Calling mort removes one at once
        // (9), and 120 frames later the count is back to 10.
        Ordre("wait 600");
        Assert.Equal(10, spawner.enemigosGenerados.Count);
        Assert.Empty(spawner.enemigosGenerados2);
        spawner.enemigosGenerados[0].GetComponent<Enemig1>().mort();
        Assert.Equal(9, spawner.enemigosGenerados.Count);
        Ordre("wait 120");
        Assert.Equal(10, spawner.enemigosGenerados.Count);
        Ordre("wait 1300");
        Assert.Equal(4, spawner.enemigosGenerados2.Count);
        // E4 needs both kill counts: with Enemigs1Morts at 50 alone none appears, and after
        // Enemigs2Morts reaches 10 exactly one does.
        gm.Enemigs1Morts = 50;
        Ordre("wait 60");
        Assert.Empty(spawner.enemigosGenerados4);
        gm.Enemigs2Morts = 10;
        Ordre("wait 120");
        Assert.Single(spawner.enemigosGenerados4);
    }

    [Fact]
    public void EnemiesChaseShootSpeedUpAndComeBackFromTheBorders()
    {
        Iniciar(enemics: false);
        var e1 = Posar(E1, 6f, 0f);
        var e2 = Posar(gm.spawner.Enemies2, -6f, 0f);
        Ordre("wait 60");
        // e1 starts at x=6 and reaches about 4.5 after 60 frames. E2's first shot comes between
        // frames 235 and 245.
        Assert.Equal(4.5f, e1.transform.position.x, 1);
        Ordre("wait 175");
        Assert.Equal(0, Quants("BalaEnemiga"));
        Ordre("wait 10");
        Assert.Equal(1, Quants("BalaEnemiga"));
        // Kill counts of 10 and 20 take effect within one frame: e1's speed becomes 2 and e2's
        // interval between shots becomes 3.5.
        gm.Enemigs1Morts = 10;
        gm.Enemigs2Morts = 20;
        Ordre("wait 1");
        Assert.Equal(2f, e1.GetComponent<Enemig1>().velocitatEnemic);
        Assert.Equal(3.5f, e2.GetComponent<Enemig2>().tempsEntreDisparo);
        // Placed at x=12, past a border, e1 is moved to within 0.1 of one of the spawner's points.
        e1.transform.position = new Vector3(12f, 0f, 0f);
        Ordre("wait 1");
        Assert.Contains(gm.spawner.puntsAparicio, p => Vector3.Distance(p.position, e1.transform.position) < 0.1f);
    }

    [Fact]
    public void BulletsKillScoreCountExplodeAndDropOrbs()
    {
        Iniciar(enemics: false);
        var e1 = Posar(E1, 4f, 0f);
        var e2 = Posar(gm.spawner.Enemies2, -4f, 0f);
        Ordre("wait 1");
        // Bullets are placed on the enemies after a frame, so the enemies exist first. One frame
        // later both kills have been scored: 15 points, E1 and E2 one each. The two kills leave 3
        // Exp orbs and 2 explosions between them, and the explosions are gone after 61 more
        // frames.
        Posar(gm.Jugador.prefabBala, 4f, 0f);
        Posar(gm.Jugador.prefabBala, -4f, 0f);
        Ordre("wait 1");
        // A false object is treated as destroyed.
        Assert.False(e1);
        Assert.False(e2);
        Assert.Equal("15", gm.puntuacioTXT.text);
        Assert.Equal(("1", "1", "0"), (gm.puntuacioE1.text, gm.puntuacioE2.text, gm.puntuacioE3.text));
        Assert.Equal(3, Quants("Exp"));
        Assert.Equal(2, Quants("Explosio"));
        Ordre("wait 61");
        Assert.Equal(0, Quants("Explosio"));
    }

    [Fact]
    public void DamageThenDeathShowsGameOverAndSavesABeatenRecord()
    {
        Iniciar(enemics: false);
        // A projectile on the player takes 20 health (900 → 880) and is used up. An E1 on the
        // player for 60 frames leaves 830 to 840, and the bar's fill is health over 1000.
        Posar(gm.enemig2.proyectilPrefab, 0f, 0f);
        Ordre("wait 1");
        Assert.Equal(880f, gm.vidaActual);
        Assert.Equal(0, Quants("BalaEnemiga"));
        Posar(E1, 0f, 0f);
        Ordre("wait 60");
        Assert.InRange(gm.vidaActual, 830f, 840f);
        Assert.Equal(gm.vidaActual / 1000f, gm.vidaIMG.fillAmount);
        // With 30 points and health at 105, game over follows within 15 frames. The panels swap,
        // the player is removed, one death animation plays, and 30 beats the default record of 0,
        // so it is shown and stored.
        gm.AumentarPuntuacion(30);
        gm.vidaActual = 105f;
        Ordre("wait 15");
        Assert.True(gm.panelGameOver.activeSelf);
        Assert.False(gm.panelKills.activeSelf);
        Assert.False(gm.barraVida.activeSelf);
        Assert.Null(Jugador);
        Assert.Equal(1, Quants("AnimacioMort"));
        Assert.Equal(("30", "30"), (gm.puntuacioActualTXT.text, gm.puntuacioRecord.text));
        Assert.Equal(30, PlayerPrefs.GetInt("record"));
    }

    [Fact]
    public void ARecordThatIsNotBeatenStays()
    {
        PlayerPrefs.SetInt("record", 50);
        Iniciar(enemics: false);
        // 30 does not beat the stored 50, so both the text and the key keep 50.
        gm.AumentarPuntuacion(30);
        gm.vidaActual = 100f;
        Ordre("wait 2");
        Assert.Equal("50", gm.puntuacioRecord.text);
        Assert.Equal(50, PlayerPrefs.GetInt("record"));
    }

    [Fact]
    public void OrbsGiveExperienceAndAFullBarLevelsUpAndPauses()
    {
        Iniciar(enemics: false);
        var orbe = Posar(Orbe, 3f, 0f);
        // The expected x, 3 − 10·10/60 ≈ 1.33, is the orb closing 10 units a second over ten
        // frames of 1/60 s. After twenty frames it has been picked up, giving 50 experience, which
        // fills half the bar.
        Ordre("wait 10");
        Assert.Equal(3f - 10f * 10f / 60f, orbe.transform.position.x, 1);
        Ordre("wait 10");
        Assert.False(orbe);
        Assert.Equal(50f, gm.Experiencia);
        Assert.Equal(0.5f, gm.ExperienciaIMG.fillAmount);
        // A second orb brings experience to 100, the full bar: level 2, experience 0, a new
        // maximum of 150, and the game paused with the upgrade menu open. The spawner's values
        // become 10 and −49.
        Posar(Orbe, 0f, 0f);
        Ordre("wait 1");
        Assert.Equal((2, 0f, 150f), (gm.nivel, gm.Experiencia, gm.experienciaMaxima));
        Assert.Equal(0f, Time.timeScale);
        Assert.True(gm.upgradeMenu.activeSelf);
        Assert.Equal((10f, -49f), (gm.spawner.Enemig1Top, gm.spawner.maxFrecuenciaGeneracion1));
    }

    [Fact]
    public void LevelsThreeFourSixAndTenRaiseTheWavesOnce()
    {
        Iniciar(enemics: false);
        var spawner = gm.spawner;
        foreach (int nivel in new[] { 3, 4, 6, 10 })
        {
            // Each level is set by hand and given two frames. The final values show that every one
            // of levels 3, 4, 6 and 10 applied its change.
            gm.nivel = nivel;
            Ordre("wait 2");
        }
        Assert.Equal((45f, 28f), (spawner.Enemig1Top, spawner.Enemig2Top));
        Assert.Equal((-134f, -29f), (spawner.maxFrecuenciaGeneracion1, spawner.maxFrecuenciaGeneracion2));
        Assert.Equal(1.3f, gm.enemig2.velocitatEnemic, 3);
    }

    [Fact]
    public void UpgradesChangeTheGameAndResume()
    {
        Iniciar(enemics: false);
        // Experience of 100 fills the bar, so the level-up menu is open for the clicks.
        gm.Experiencia = 100f;
        Ordre("wait 1");
        Ordre("click Millora1");
        Assert.Equal(1.5f, gm.Jugador.tempsDeRecarrega);
        Ordre("click Millora1");
        // 1.485 is 1% below 1.5. After the second click the menu is closed and time runs again.
        Assert.Equal(1.485f, gm.Jugador.tempsDeRecarrega, 4);
        Assert.False(gm.upgradeMenu.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Ordre("click Millora2");
        Assert.Equal((5, 15f), (gm.vidasAzad, gm.spawner.Enemig1Top));
        Ordre("wait 170");
        Assert.False(gm.AzadaObject.activeSelf);
        Ordre("wait 15");
        Assert.True(gm.AzadaObject.activeSelf);
        Ordre("click Millora3");
        Assert.Equal(2, gm.vidasBalaMes);
    }

    [Fact]
    public void TheHoeOrbitsKillsAndComesBackAfterBreaking()
    {
        Iniciar(enemics: false);
        // Millora2 is called directly. The huge experienciaMaxima keeps kills from levelling up
        // and pausing the game during the wait.
        gm.Millora2();
        gm.spawner.Enemig1Top = 0;
        gm.experienciaMaxima = 1e6f;
        Ordre("wait 185");
        var azada = gm.AzadaObject.transform;
        var abans = (azada.position, azada.rotation);
        Ordre("wait 10");
        Assert.NotEqual(abans, (azada.position, azada.rotation));
        // Two readings ten frames apart differ, and the hoe stays 2.5 from the player.
        Assert.Equal(2.5f, Vector3.Distance(azada.position, Jugador.transform.position), 2);
        // An enemy on the hoe dies, counts as an E1 kill and costs the hoe one life (5 → 4). With
        // a single life left, the next kill breaks it.
        Posar(E1, azada.position.x, azada.position.y);
        Ordre("wait 1");
        Assert.Equal((4, "1"), (gm.vidasAzad, gm.puntuacioE1.text));
        gm.vidasAzad = 1;
        Posar(E1, azada.position.x, azada.position.y);
        Ordre("wait 1");
        Assert.False(gm.AzadaObject.activeSelf);
        // 185 frames later the hoe is back with 5 lives, with y between 2.3 and 2.51.
        Ordre("wait 185");
        Assert.True(gm.AzadaObject.activeSelf);
        Assert.Equal(5, gm.vidasAzad);
        Assert.InRange(azada.position.y, 2.3f, 2.51f);
    }

    [Fact]
    public void HealthRefillsAndMagicKillsEveryEnemyForAWhile()
    {
        Iniciar();
        gm.dispararAprop = false;
        gm.experienciaMaxima = 1e6f;
        gm.vidaActual = 500f;
        // The health pickup raises health from 500 to 1000 and is used up.
        Posar(E1.GetComponent<Enemig1>().Healt, 0f, 0f);
        Ordre("wait 1");
        Assert.Equal(1000f, gm.vidaActual);
        Assert.Equal(0, Quants("Healt"));
        Ordre("wait 120");
        var enemics = GameObject.FindGameObjectsWithTag("Enemig");
        Assert.NotEmpty(enemics);
        var orbe = Posar(Orbe, 8f, 0f);
        // Single also checks that exactly one object named Mag is active. Moving it onto the
        // player at the origin triggers it.
        Engine.Active().Single(o => o.name == "Mag").transform.position = Vector3.zero;
        Ordre("wait 1");
        Assert.True(gm.mag);
        float x = orbe.transform.position.x;
        Ordre("wait 6");
        // Under the magic the orb moves 1.5 in six frames, 0.25 a frame, faster than the 10/60
        // seen without it, and every enemy present is killed.
        Assert.Equal(x - 1.5f, orbe.transform.position.x, 1);
        Assert.All(enemics, e => Assert.False(e));
        Posar(gm.spawner.Enemies2, -12f, 0f); // each on a border's trigger
        Posar(gm.spawner.Enemies4, 0f, 8f);
        Posar(gm.spawner.Enemies4.GetComponent<Enemig4>().Magic.GetComponent<Magic>().prefabEsquelet, 12f, 0f);
        Ordre("wait 1");
        // The three placed on border triggers raise Enemigs2Morts to 1 and Enemigs3Morts to 2, and
        // all four borders remain. After 300 frames the magic has ended.
        Assert.Equal((1, 2, 4), (gm.Enemigs2Morts, gm.Enemigs3Morts, GameObject.FindGameObjectsWithTag("Bordes").Length));
        Ordre("wait 300");
        Assert.False(gm.mag);
    }

    [Fact]
    public void BossMagicFollowsThePlayerAndRaisesSkeletonsFromGraves()
    {
        Iniciar(enemics: false);
        var magic = gm.spawner.Enemies4.GetComponent<Enemig4>().Magic;
        // The Magic object starts inactive and becomes active one frame after an E4 appears.
        Assert.False(magic.activeSelf);
        var tumba = GameObject.FindGameObjectWithTag("Tumba");
        tumba.transform.position = new Vector3(0f, 3f, 0f);
        Posar(gm.spawner.Enemies4, -10f, -6.5f);
        Ordre("wait 1");
        Assert.True(magic.activeSelf);
        Ordre("wait 150");
        // After 150 frames it sits within 0.2 of the player plus its offset. The grave moved to
        // (0, 3) is gone, and one skeleton has risen in its place.
        Assert.True(Vector3.Distance(magic.transform.position, Jugador.transform.position + magic.GetComponent<Magic>().offset) < 0.2f);
        Assert.False(tumba);
        Assert.Equal(1, Quants("Esquelet"));
    }

    [Fact]
    public void BordersDestroyBulletsOfBothSidesAndEnemigP()
    {
        Iniciar(enemics: false);
        var bala = Posar(gm.Jugador.prefabBala, 12f, 0f);
        var balaEnemiga = Posar(gm.enemig2.proyectilPrefab, -12f, 0f);
        // The EnemigP object is built by hand with a tag and a Collider2D at y=8, so only the
        // border reacts to it.
        var enemigP = new GameObject("EnemigP") { tag = "EnemigP" };
        enemigP.AddComponent<Collider2D>();
        enemigP.transform.position = new Vector3(0f, 8f, 0f);
        Ordre("wait 1");
        Assert.False(bala);
        Assert.False(balaEnemiga);
        Assert.False(enemigP);
    }

    [Fact]
    public void PauseMenuPausesResumesReloadsAndQuits()
    {
        Iniciar();
        Ordre("key Escape");
        // Escape pauses (timeScale 0) and opens the menu. The screen panel and the secondary menu
        // swap in both directions, and a second Escape resumes.
        Assert.Equal((0f, true), (Time.timeScale, gm.menuPause.activeSelf));
        Ordre("click MostrarScreen");
        Assert.Equal((true, false), (gm.panelScreen.activeSelf, gm.menuPauseSecundario.activeSelf));
        Ordre("click SortirScreen");
        Assert.Equal((false, true), (gm.panelScreen.activeSelf, gm.menuPauseSecundario.activeSelf));
        Ordre("key Escape");
        Assert.Equal((1f, false), (Time.timeScale, gm.menuPause.activeSelf));
        Ordre("key Escape");
        // Reloading from a paused menu gives a new gamemanager in SampleScene, with time running
        // and the menu closed, so the pause does not carry into the new scene.
        Ordre("click inici");
        var nou = Object.FindObjectOfType<gamemanager>();
        Assert.NotSame(gm, nou);
        Assert.Equal(("SampleScene", 1f, false), (SceneManager.loadedScene, Time.timeScale, nou.menuPause.activeSelf));
        Ordre("click botosortir");
        Assert.True(Application.quitRequested);
        Application.quitRequested = false;
        // Loading inici_joc leaves no active objects.
        Ordre("click menu_principal");
        Assert.Equal("inici_joc", SceneManager.loadedScene);
        Assert.Empty(Engine.Active());
    }

    [Fact]
    public void EscapeDoesNotPauseOverTheUpgradeMenuOrGameOver()
    {
        Iniciar(enemics: false);
        gm.Experiencia = 100f;
        Ordre("wait 1");
        // With the upgrade menu open, Escape does not open the pause menu. After Millora3 and a
        // death, Escape still leaves time at 1 and the menu closed.
        Ordre("key Escape");
        Assert.False(gm.menuPause.activeSelf);
        Ordre("click Millora3");
        gm.vidaActual = 100f;
        Ordre("wait 1");
        Ordre("key Escape");
        Assert.Equal((1f, false), (Time.timeScale, gm.menuPause.activeSelf));
    }

    [Fact]
    public void DisplaySettingsApplyAndTheResolutionIsKeptForTheNextStart()
    {
        Iniciar();
        // Resolution can be set by size or by dropdown index. ModoVentana gives 800×600 windowed.
        // Index 2 is 1920×1080 and is stored as numeroResolucion.
        Ordre("click ActivarPantallaCompleta false");
        Assert.False(Screen.fullScreen);
        Ordre("click CambiarResolucion 1280 720");
        Assert.Equal((1280, 720), (Screen.width, Screen.height));
        Ordre("click ModoVentana");
        Assert.Equal((800, 600, false), (Screen.width, Screen.height, Screen.fullScreen));
        Ordre("click CambiarResolucion 2");
        Assert.Equal((1920, 1080), (Screen.width, Screen.height));
        Assert.Equal(2, PlayerPrefs.GetInt("numeroResolucion"));
        // The second start reads the same in-memory PlayerPrefs, since the path has not changed,
        // and restores index 2.
        Iniciar();
        Assert.Equal(2, gm.resolucionesDropDown.value);
    }

    [Fact]
    public void ABulletWithLivesLeftSurvivesAHit()
    {
        Iniciar(enemics: false);
        Ordre("click Millora3");
        // Millora3 raises vidasBalaMes to 2, and the bullet's lives are set to match by hand.
        gm.vidasBala = gm.vidasBalaMes;
        var primer = Posar(E1, 4f, 0f);
        var segon = Posar(E1, -4f, 0f);
        Ordre("wait 1");
        var bala = Posar(gm.Jugador.prefabBala, 4f, 0f);
        Ordre("wait 1");
        // The bullet kills the first enemy and survives. Moved onto the second, it kills that one
        // too and is gone.
        Assert.False(primer);
        Assert.True(bala);
        bala.transform.position = segon.transform.position;
        Ordre("wait 1");
        Assert.False(segon);
        Assert.False(bala);
    }

    [Fact]
    public void HealthDropsOnlyOnTheKillAfterTheTwentieth()
    {
        Iniciar(enemics: false);
        // Starting at 19 kills, two kills in one frame pass 20 and 21 with no drop. The next
        // single kill, the 22nd, leaves one Healt. The third round's kill leaves the count at one,
        // so there is no second drop.
        gm.Enemigs1Morts = 19;
        foreach (var (morts, healts) in new[] { (2, 0), (1, 1), (1, 1) }) // the first two pass the 20th in one frame
        {
            // Each round's enemies are placed at x=5, one per y from 0 upward, and are killed
            // through mort after a frame.
            var e1 = Enumerable.Range(0, morts).Select(i => Posar(E1, 5f, i)).ToList();
            Ordre("wait 1");
            e1.ForEach(e => e.GetComponent<Enemig1>().mort());
            Ordre("wait 1");
            Assert.Equal(healts, Quants("Healt"));
        }
    }
}
