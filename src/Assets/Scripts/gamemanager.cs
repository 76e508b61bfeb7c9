/*
 * Holds the game state that the enemies, pickups and hoe read and write: health, experience,
 * score, kill counters and flags such as mag, donarVida, balaMorir and TpAzada. Each frame Update
 * handles the pause key and refreshes the bars and kill texts. It also detects death and saves the
 * record in PlayerPrefs, levels up and opens the upgrade menu, and applies one-off Spawner changes
 * at set levels. The Millora methods are upgrade choices that resume play, and enemies spend the
 * hoe and bullet counters through AzadaVida and BalaVida. The remaining public methods serve menu
 * buttons and screen settings.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement; 
using TMPro;


public class gamemanager : MonoBehaviour
{
    public int nivel = 1;
    public float experienciaMaxima = 100f;
    public int DisparsJuagdor = 1; // Ejemplo: El jugador comienza con 1 disparo
    public float duracionMagia = 5f; // Duración de la magia en segundos
    public int donarVidaSumar = 20;
    public Jugador Jugador;
    public Spawner spawner;
    public Hacada Azada;
    public int vidasAzad = 2;
    public int vidasBala = 1;
    /// <summary>
    /// Bullets pierce this many hits, because BalaVida reloads vidasBala from it each time the
    /// counter runs out.
    /// </summary>
    public int vidasBalaMes = 1;
    private int puntuacio = 0;
    public float vidaActual;
    public float vidaMaxima;
    public Image vidaIMG;
    public Image ExperienciaIMG;
    public float puntuacioMaxima = 0;
    public float Experiencia = 0;
    public int Enemigs1Morts = 0;
    public int Enemigs2Morts = 0;
    public int Enemigs3Morts = 0;
    public bool JugadorMort = false;
    public GameObject panelGameOver;
    public GameObject AzadaObject;
    public GameObject panelKills;
    public GameObject barraVida;
    public GameObject menuPause;
    public GameObject menuPauseSecundario;
    public GameObject panelScreen;
    public bool mag;
    public Text puntuacioE1;
    public Text puntuacioE2;
    public Text puntuacioE3;
    public Text puntuacioTXT;
    public Text puntuacioRecord;
    public Text puntuacioActualTXT;
    private bool gamePaused;
    public GameObject upgradeMenu;
    public float ExisPeVelocitat;
    public int vidasAzadMes;
    /// <summary>
    /// BalaVida raises this when the bullet counter runs out; the enemy that sees it destroys the
    /// bullet and clears it.
    /// </summary>
    public bool balaMorir;
    public bool TpAzada = false;
    public bool Enemig4Bool = false;
    public bool donarVida;
    public Enemig1 enemig1;
    public Enemig2 enemig2;
    public Enemig3 enemig3;
    public Enemig4 enemig4;
    public Image barraVidaEnemigo4;
    bool complet1 = false; 
    bool complet2 = false;
    bool complet3 = false;
    bool complet5 = false;
    bool complet9 = false;
    int index = 0;
    public bool dispararAprop = false;
    public Toggle toggle;
    Resolution[] resoluciones;
    public TMP_Dropdown resolucionesDropDown;
    public bool AzadaRota = false;
    void Start()
    {
       
        CargarRecord();
        // ActivarAzada only shows the hoe once Millora2 has set AzadaRota, so at game start this
        // call does nothing.
        Invoke("ActivarAzada", 3f);
        RevisarResolucion();

        if (Screen.fullScreen)
        {
            toggle.isOn = true;
        }
        else
        {
            toggle.isOn = false;
        }
        
    }
    
    // Update is called once per frame
    void Update()
    {

     

        // Escape is ignored while the upgrade menu or the game over panel is open, so it cannot
        // unpause either of them.
        if (Input.GetKeyDown(KeyCode.Escape) && !upgradeMenu.activeSelf && !panelGameOver.activeSelf)
        {
            // Verifica si el juego está pausado o no
            if (!gamePaused)
            {
                Time.timeScale = 0f; // Pausa el juego
                menuPause.SetActive(true); // Muestra el menú de pausa
                gamePaused = true; // Marca el juego como pausado
            }
            else
            {
                Time.timeScale = 1f; // Reanuda el juego
                menuPause.SetActive(false); // Oculta el menú de pausa
                gamePaused = false; // Marca el juego como no pausado
            }
        }

        vidaIMG.fillAmount = vidaActual/ vidaMaxima;
        ExperienciaIMG.fillAmount = Experiencia / experienciaMaxima;

        // Death starts at 100 or below, not at zero. The block keeps running every frame
        // afterwards, which keeps the game over panel up and rewrites the record only when the
        // score beats the stored one.
        if (vidaActual <= 100) 
        {
            JugadorMort = true;
            panelKills.SetActive(false);
            MostrarGameOver();
            puntuacioActualTXT.text = puntuacio.ToString();
            // Leer el puntaje máximo guardado
            int puntajeMaximo = PlayerPrefs.GetInt("record", 0);

            // Si el puntaje actual es mayor que el máximo, actualízalo
            if (puntuacio > puntajeMaximo)
            {
                PlayerPrefs.SetInt("record", puntuacio);
                puntuacioRecord.text = puntuacio.ToString();
                PlayerPrefs.Save();
            }
        }
        if (Experiencia >= experienciaMaxima)
        {
            // Experience resets to zero rather than carrying over, and the threshold grows 1.5
            // times each level: 100, 150, 225. At most one level is gained per frame.
            nivel++; // Sube de nivel
            MenuActive(); // Muestra el menú de mejoras
            Experiencia = 0; // Reinicia la experiencia
            experienciaMaxima *= 1.5f; // Incrementa la experiencia necesaria para el próximo nivel
        }

       
        if (mag)
        {
            // While mag is true, another timer coroutine starts every frame; the first one to
            // finish clears mag about duracionMagia seconds after it was set.
            StartCoroutine(DesactivarMagiaDespuesDeTiempo(duracionMagia));
        }
        puntuacioE1.text = Enemigs1Morts.ToString();
        puntuacioE2.text = Enemigs2Morts.ToString();
        puntuacioE3.text = Enemigs3Morts.ToString();

        if (Enemigs1Morts >= 50 && Enemigs2Morts >= 10)
        {
            Enemig4Bool = true;
        }
        // With the default of 20, health drops become available at 20, 40, 80 and so on Enemig1
        // kills, since the threshold doubles each time.
        if (Enemigs1Morts >= donarVidaSumar)
        {
            donarVidaSumar *= 2;
            donarVida = true;
        }
        // Each milestone runs once thanks to its complet flag, and nivel rises by one per
        // level-up, so every listed level is passed through.
        if(nivel == 2 && !complet1) 
        {
            complet1 = true;
            spawner.maxFrecuenciaGeneracion1 -= 50f;
            spawner.Enemig1Top += 10f;
        }
        if (nivel == 3 && !complet2)
        {
            complet2 = true;
            spawner.maxFrecuenciaGeneracion2 -= 30f;
            spawner.Enemig2Top += 4f;
        }
        if(nivel == 4 && !complet3)
        {
            complet3 = true;
            enemig2.velocitatEnemic += 0.3f;
            spawner.maxFrecuenciaGeneracion1 -= 35f;
            spawner.Enemig1Top += 5f;

        }
        if (nivel == 6 && !complet5)
        {
            complet5 = true;
            spawner.maxFrecuenciaGeneracion1 -= 50f;
            spawner.Enemig1Top += 20f;
            spawner.Enemig2Top += 10f;
        }
        if (nivel == 10 && !complet9)
        {
            complet9 = true;
            spawner.maxFrecuenciaGeneracion1 -= 50f;
            spawner.Enemig1Top += 20f;
            spawner.Enemig2Top += 10f;
        }
    }

    public void ModificarVida(float cantidad)
    {
        vidaActual -= cantidad; // Reduce la vida según el daño recibido
    }
    public void inici()
    {
        // Time.timeScale persists across scene loads, so it is reset here to undo a pause.
        SceneManager.LoadScene("SampleScene");
        Time.timeScale = 1f;
        menuPause.SetActive(false); // Oculta el menú de pausa
        gamePaused = false; // Marca el juego como no pausado
    }
    public void botosortir()
    {
        Application.Quit();
    }
    public void menu_principal()
    {
        SceneManager.LoadScene("inici_joc");
    }
    void MostrarGameOver()
    {
        panelGameOver.SetActive(true); // Muestra el panel de Game Over
        barraVida.SetActive(false);
    }
    public void SortirScreen()
    {
        panelScreen.SetActive(false);
        menuPauseSecundario.SetActive(true);
    }
    public void MostrarScreen()
    {
        panelScreen.SetActive(true);
        menuPauseSecundario.SetActive(false);
    }
    public void AumentarPuntuacion(int puntos)
    {
        puntuacio += puntos;
        // The score text updates as points come in, while the record is checked on death in
        // Update.
        puntuacioTXT.text = puntuacio.ToString();

    }
    void CargarRecord()
    {
        // Leer el puntaje máximo guardado
        int puntajeMaximo = PlayerPrefs.GetInt("record", 0);
        puntuacioRecord.text = puntajeMaximo.ToString();
    }
    void MenuActive()
    {
        Time.timeScale = 0f; // Pausa el juego
        upgradeMenu.SetActive(true); // Muestra el menú de mejoras
        gamePaused = true; // Marca el juego como pausado
    }

    void ResumeGame()
    {
        Time.timeScale = 1f; // Reanuda el juego
        upgradeMenu.SetActive(false); // Oculta el menú de mejoras
        gamePaused = false; // Marca el juego como no pausado
    }
    public void Millora1()
    {
        // The first pick cuts tempsDeRecarrega by 0.5 and each later pick by 0.015, so a value of
        // 2 becomes 1.5 and then 1.485.
        if (index < 1)
        {
            index++;
            Jugador.tempsDeRecarrega -= 0.5f;
        }
        else
        {
            Jugador.tempsDeRecarrega -= 0.015f;
        }
        ResumeGame();
    }
    public void Millora2()
    {
        // Setting AzadaRota lets ActivarAzada show the hoe 3 seconds after play resumes. Each pick
        // adds 2 to the hoe's lives and applies the same Spawner change as level 4.
        AzadaRota = true;
        Invoke("ActivarAzada", 3f);
        spawner.Enemig1Top += 5f;
        spawner.maxFrecuenciaGeneracion1 -= 35f;
        vidasAzadMes += 2;
        vidasAzad = vidasAzadMes;
        ResumeGame();
    }
    public void Millora3()
    {
        
        // Takes effect at the next reload of the shared bullet counter, not on the current count.
        vidasBalaMes += 1;
        ResumeGame();
    }

    IEnumerator DesactivarMagiaDespuesDeTiempo(float tiempo)
    {
        yield return new WaitForSeconds(tiempo);
        mag = false; // Desactiva la magia después del tiempo
    }
    void ActivarAzada()
    {
        if(AzadaRota == true)
        {
            // TpAzada tells Hacada to snap the hoe above the player before it orbits; Hacada
            // clears the flag.
            TpAzada = true;
            AzadaObject.SetActive(true);
            
            vidasAzad = vidasAzadMes;
        }
       
    }
    public void AzadaVida()
    {
        // Each enemy hit costs one hoe life. At zero the hoe hides, and ActivarAzada restores it
        // with full lives 3 seconds later.
        vidasAzad--;
        if (vidasAzad <= 0)
        {
            AzadaObject.SetActive(false);
            Invoke("ActivarAzada", 3f);
        }
    }
    public void BalaVida()
    {
        // All bullets share this counter, so its remaining hits carry from one bullet to the next
        // until it is reloaded.
        vidasBala--;
        if (vidasBala <= 0)
        {
            vidasBala = vidasBalaMes;
            balaMorir = true;
        }
    }
    public void ActivarPantallaCompleta(bool pantallaCompleta)
    {
        Screen.fullScreen = pantallaCompleta;
    }
    public void ModoVentana()
    {
        Screen.SetResolution(800, 600, false);
    }
    public void CambiarResolucion(int width, int height)
    {
        Screen.SetResolution(width, height, Screen.fullScreen);
    }
    public void RevisarResolucion()
    {
        resoluciones = Screen.resolutions;
        resolucionesDropDown.ClearOptions();
        List<string> opciones = new List<string>();
        int indiceResolucionActual = 0;
        for (int i =0; i < resoluciones.Length; i++)
        {
            // Options are listed in the order of Screen.resolutions, so dropdown indices match
            // that array for CambiarResolucion.
            string opcion = resoluciones[i].width.ToString() + " x " + resoluciones[i].height.ToString();
            opciones.Add(opcion);
            if(Screen.fullScreen == true)
            {
                if (resoluciones[i].width == Screen.currentResolution.width)
                {
                    if (resoluciones[i].height == Screen.currentResolution.height)
                    {
                        indiceResolucionActual = i;
                    }
                }
            }
            
            indiceResolucionActual = i;
        }
        resolucionesDropDown.AddOptions(opciones);
        resolucionesDropDown.value = indiceResolucionActual;
        resolucionesDropDown.RefreshShownValue();
        // The saved choice under numeroResolucion, default 0, replaces the computed index as the
        // shown selection.
        resolucionesDropDown.value = PlayerPrefs.GetInt("numeroResolucion", 0);

    }
    public void CambiarResolucion(int indiceResolucion)
    {
        // The dropdown value is saved so that the next RevisarResolucion restores it;
        // indiceResolucion must lie within resoluciones.
        PlayerPrefs.SetInt("numeroResolucion", resolucionesDropDown.value);
        Resolution resolucion = resoluciones[indiceResolucion];
        Screen.SetResolution(resolucion.width, resolucion.height, Screen.fullScreen);

    }
}
