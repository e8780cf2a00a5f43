/*
 * Runs a mini game's end screen. When enabled, it fills the coin, score and high-score texts,
 * keeps the best score under the PlayerPrefs key "ConnectHighScore" and sends the score to the
 * scene object named "Komunikacija". Start then picks the native-ad or regular dialog layout,
 * hides leaderboard controls for some store types and logs the finish. Update turns a mouse press
 * and release on the same collider into a button action chosen by the object's name, and
 * AnimacijaDugmeta toggles that button's pressed animation. Disabling the screen clears
 * LevelManager.GlobalScore.
 */
using UnityEngine;
using System.Collections;
using Firebase.Database;
using System.Collections.Generic;

public class KrajIgriceConnect : MonoBehaviour
{
    // Interakcija
    public AudioSource KlikZvuk, pozadinskiZvuk;
    /// <summary>
    /// Name of the object hit on mouse press, kept until the release frame so the two hits can be
    /// compared.
    /// </summary>
    string rez;
    public int KojaIgrica;
    /// <summary>
    /// Name saved on press so that the release call of AnimacijaDugmeta resets the same button,
    /// even if the pointer has moved.
    /// </summary>
    string pom = string.Empty;
    
    // Objekti
	public GameObject loader;
	public TextMesh brojKoina, score, highScore;
	public GameObject leaderBoardDugme, leaderBoardOkvir, restartDugme, restartOkvir;
	public GameObject dialogRegular, dialogNative;
    public Transform tekstovi, isprekidanaObjekat, wonObjekat, closeDugme;
    public GameObject leaderBoardOkvirNative, restartOkvirNative, ctaButton, iconButton, adsenceButton;
    public Camera smashCamera;

    // Ostalo
    void ProveriNative()
    {
        // Both checks must pass before the layout changes; otherwise the regular dialog stays as
        // the scene set it.
        if (!Komunikacija.instance.RegisterForBubble(ctaButton, iconButton, adsenceButton))
            return;

        if (!Komunikacija.instance.unifiedNativeAdFullyLoadedBubble)
            return;

        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("PrikazanNativeBubbleAd");
        }

        // Swaps the dialogs and moves texts, markers and buttons along y to fit the native layout;
        // x and z are kept.
        dialogRegular.SetActive(false);
        dialogNative.SetActive(true);
        tekstovi.localPosition = new Vector3(tekstovi.localPosition.x, 1.06f, tekstovi.localPosition.z);
        wonObjekat.localPosition = new Vector3(wonObjekat.localPosition.x, 1.36f, wonObjekat.localPosition.z);
        closeDugme.localPosition = new Vector3(closeDugme.localPosition.x, 3.16f, closeDugme.localPosition.z);
        isprekidanaObjekat.localPosition = new Vector3(isprekidanaObjekat.localPosition.x, 0.2f, isprekidanaObjekat.localPosition.z);
        leaderBoardDugme.transform.localPosition = new Vector3(leaderBoardDugme.transform.localPosition.x, -4.068f, leaderBoardDugme.transform.localPosition.z);
        restartDugme.transform.localPosition = new Vector3(restartDugme.transform.localPosition.x, -4.068f, restartDugme.transform.localPosition.z);
    }

    void ProveriStore()
    {
        // On Amazon and Windows stores the leaderboard button and frame are hidden, the restart
        // button is centred at x 0 and its frame is moved to x 1.61.
        if (Konstante.tipStora == Konstante.TipStora.Amazon 
            || Konstante.tipStora == Konstante.TipStora.Windows)
        {
            leaderBoardDugme.SetActive(false);
            leaderBoardOkvir.SetActive(false);
            restartDugme.transform.localPosition = new Vector3(0, restartDugme.transform.localPosition.y, restartDugme.transform.localPosition.z);
            restartOkvir.transform.localPosition = new Vector3(1.61f, restartOkvir.transform.localPosition.y, restartOkvir.transform.localPosition.z);
        }      
    }

    void OnEnable()
    {
        brojKoina.text = LevelManager.THIS.CoinsWon.ToString();
        score.text = LevelManager.GlobalScore.ToString();
        // The high score only rises: with 120 stored and a GlobalScore of 150 the key becomes 150,
        // while a score of 90 leaves 120.
        if (PlayerPrefs.GetInt("ConnectHighScore", 0) < LevelManager.GlobalScore)
        {
            PlayerPrefs.SetInt("ConnectHighScore", LevelManager.GlobalScore);
        }
        highScore.text = PlayerPrefs.GetInt("ConnectHighScore", 0).ToString();


        // Za slanje u analitiku
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("ScoreZaConnect", LevelManager.GlobalScore);
        }
    }

    void OnDisable()
    {
        // Clears the shared score when the screen goes away, so the next round starts from zero.
        LevelManager.GlobalScore = 0;
    }

    void Start()
    { 
        ProveriNative();

        ProveriStore();

        if (null != pozadinskiZvuk)
            pozadinskiZvuk.Stop();

        // Shared static state: marks that a mini game was played and counts finished rounds.
        Konstante.odigraoMiniIgricu = true;
        Konstante.brojacPartijaMiniGames++;

        // Za slanje u analitiku
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "KrajMiniIgre" + Application.loadedLevelName);
        }

        // Resets the flag, so it is seen as set only once.
        if (Konstante.pustenVideoIzMiniIgrica)
        {
            Konstante.pustenVideoIzMiniIgrica = false;
            return;
        }
    }

    /// <summary>
    /// Asks Komunikacija for ads tagged "mini_game_" plus the loaded level name; the short wait
    /// only ends the coroutine.
    /// </summary>
    IEnumerator PustiReklame()
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("Reklame", "mini_game_" + Application.loadedLevelName);
        }
        yield return new WaitForSeconds(0.1f);
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Escape shows the loader, unless Konstante.Chartboost is set, in which case
            // Komunikacija is asked to dismiss that instead.
            if (!Konstante.Chartboost)
            {
                loader.SetActive(true);
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            rez = RaycastFunct(Input.mousePosition);
            if (rez != string.Empty)
            {
                AnimacijaDugmeta(rez, 0);
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (rez != string.Empty)
            {
                string rez2 = string.Empty;
                rez2 = RaycastFunct(Input.mousePosition);
                // An action fires only when press and release hit the same object; sliding off a
                // button cancels the click.
                if (rez == rez2)
                {
                    if (rez2 == "LeaderboardDugme") // Leaderboard dugme
                    {
                        KlikZvuk.Play();
                        if (GameObject.Find("Komunikacija") != null)
                        {
                            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriLeaderBoard(KojaIgrica);
                        }
                    }
                    else if (rez2 == "RestartDugme") // Restart dugme
                    {
                        StartCoroutine(PustiReklame());

                        Debug.Log("Klik na restart");
                        // The score is cleared before the current level reloads, so the restarted
                        // round begins at zero.
                        LevelManager.GlobalScore = 0;
                        KlikZvuk.Play();
                        Application.LoadLevel(Application.loadedLevel);
                    }
                    else if (rez2 == "QuitDugme") // Quit Dugme
                    {
                        StartCoroutine(PustiReklame());
                        KlikZvuk.Play();
                        loader.SetActive(true);
                    }
                    else if (rez2 == "DoubleCoinsDugme") // DoubleCoins Dugme
                    {
                        KlikZvuk.Play();
                        if (GameObject.Find("Komunikacija") != null)
                        {
                            GameObject.Find("Komunikacija").SendMessage("InAppKupovina", "DoubleCoins");
                        }
                    }
                    else if (rez2 == "NativeInstallDugme")
                    {
                        Debug.Log("NativeInstallDugme clicked");
                        KlikZvuk.Play();
                        if (GameObject.Find("Komunikacija") != null)
                        {
                            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriNativeAd();
                        }
                    }
                    else if (rez2 == "AdSenceDugme")
                    {
                        Debug.Log("AdSenceDugme clicked");
                        KlikZvuk.Play();
                    }
                }
            }
            // Runs on every release, even when no action fired; with the on flag at 1 it resets
            // the button named by pom, not rez.
            AnimacijaDugmeta(rez, 1);
        }
    }

    void OnApplicationPause(bool paused)
    {
    }

    /// <summary>
    /// With on 0 it stores arg in pom and sets the Animator bool "dugmePritisnuto" to true; any
    /// other value sets it false on the object named by pom and ignores arg. Objects that are
    /// missing or have no Animator are skipped.
    /// </summary>
    private void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
            }
        }
        else
        {
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
            }
        }
    }

    private string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;
        // The screen point is shifted by 4.71 along z before the ray is built. Only colliders
        // within 30 units count, and the hit transform's name must match the button strings
        // checked in Update.
        Ray ray = smashCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
