// The host: starts SampleScene and runs its frames from commands typed one a line, printing what the screen shows after each.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Printed instead of the state for any line that Ordre rejects.
    /// </summary>
    const string Us = "ordres: move H V N | wait N | key Escape | click NOM [ARG...] | list";

    public static void Main()
    {
        // With the invariant culture, float.TryParse reads "0.5" and the state prints decimal
        // points, whatever the machine's locale.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Escena.Iniciar();
        Console.WriteLine(Estat());
        string linia;
        // The loop stops at end of input or once a script has called Application.Quit; PlayerPrefs
        // reach their file only through the Save after it.
        while (!Application.quitRequested && (linia = Console.ReadLine()) != null)
            Console.WriteLine(Ordre(linia) ? Estat() : Us);
        PlayerPrefs.Save();
    }

    // Runs one command; false when it is not one.
    public static bool Ordre(string linia)
    {
        // Repeated spaces leave no empty parts. A blank line leaves p empty, so no case matches
        // and the usage is printed.
        var p = linia.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (p.FirstOrDefault())
        {
            // The axes hold for n frames and are then reset, so a later wait does not keep moving;
            // "move 1 0 60" pushes right for one second at timeScale 1.
            case "move" when p.Length == 4 && float.TryParse(p[1], out var h) && float.TryParse(p[2], out var v) && int.TryParse(p[3], out var n):
                Input.horizontal = h;
                Input.vertical = v;
                Frames(n);
                Input.horizontal = Input.vertical = 0f;
                return true;
            case "wait" when p.Length == 2 && int.TryParse(p[1], out var n):
                Frames(n);
                return true;
            // Frame clears keyDown at its end, so GetKeyDown sees the key only in this one frame.
            case "key" when p.Length == 2 && Enum.TryParse(p[1], out KeyCode tecla) && tecla != KeyCode.None:
                Input.keyDown = tecla;
                Frames(1);
                return true;
            case "click" when p.Length >= 2:
                // Each argument becomes an int if it parses, else a bool, else null; a null
                // matches no parameter type, so such a click fails.
                return Click(p[1], p.Skip(2).Select(a => int.TryParse(a, out var i) ? i : bool.TryParse(a, out var b) ? b : (object)null).ToArray());
            case "list" when p.Length == 1:
                foreach (var o in Engine.Active()) Console.WriteLine($"{o.name} [{o.tag}] {o.transform.position}");
                return true;
        }
        return false;
    }

    static void Frames(int n)
    {
        for (int i = 0; i < n && !Application.quitRequested; i++) Engine.Frame();
    }

    // What a button, the fullscreen toggle or the resolution dropdown does: calls gamemanager's public method in one frame.
    static bool Click(string nom, object[] args)
    {
        var gm = UnityEngine.Object.FindObjectOfType<gamemanager>();
        // Types must match exactly, so an int argument does not fit a float parameter.
        var metode = typeof(gamemanager).GetMethods().FirstOrDefault(m => m.Name == nom
            && m.GetParameters().Select(x => x.ParameterType).SequenceEqual(args.Select(a => a?.GetType())));
        if (gm == null || metode == null) return false;
        // The control's value is set before the call, as a real click changes the control before
        // its handler runs.
        if (nom == "ActivarPantallaCompleta") gm.toggle.isOn = (bool)args[0];
        if (nom == "CambiarResolucion" && args.Length == 1) gm.resolucionesDropDown.value = (int)args[0];
        try
        {
            // Errors are logged, as Engine does for scripts, and the frame still runs.
            metode.Invoke(gm, args);
        }
        catch (TargetInvocationException e)
        {
            Debug.LogError(e.InnerException);
        }
        Frames(1);
        if (UnityEngine.Object.FindObjectOfType<gamemanager>() != gm) Frames(1); // a reloaded scene starts before it shows
        return true;
    }

    public static string Estat()
    {
        string estat = $"t={Time.time:F2} escena={SceneManager.loadedScene}";
        var gm = UnityEngine.Object.FindObjectOfType<gamemanager>();
        if (gm == null) return estat + " (buida)";
        // This is null once the player is destroyed, and the Object bool conversion then prints
        // mort.
        var jugador = GameObject.FindGameObjectWithTag("Player");
        string Mostra(GameObject panel, string nom) => panel.activeSelf ? " [" + nom + "]" : "";
        return estat + $" jugador={(jugador ? ((Vector2)jugador.transform.position).ToString() : "mort")}"
            + $" vida={gm.vidaActual}/{gm.vidaMaxima} xp={gm.Experiencia}/{gm.experienciaMaxima} nivell={gm.nivel}"
            + $" punts={gm.puntuacioTXT.text} record={gm.puntuacioRecord.text}"
            + $" morts={gm.puntuacioE1.text}/{gm.puntuacioE2.text}/{gm.puntuacioE3.text}"
            + $" enemics={GameObject.FindGameObjectsWithTag("Enemig").Length}"
            + Mostra(gm.menuPause, "pausa") + Mostra(gm.upgradeMenu, "millores")
            + Mostra(gm.panelGameOver, "game over: " + gm.puntuacioActualTXT.text) + Mostra(gm.panelScreen, "pantalla")
            + $" timeScale={Time.timeScale} pantalla={Screen.width}x{Screen.height}{(Screen.fullScreen ? " completa" : "")} mag={gm.mag}";
    }
}
