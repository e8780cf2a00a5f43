/*
 * Takes a photo of the screen, saves it as a numbered PNG in a `MyBestFriendAnna` folder under
 * persistent data, and loads it back as the texture of `SlikanaSlika1`. It then opens the share
 * screen. `Slikaj` starts the coroutine only while `mozeSlika` is true, so one capture runs at a
 * time. Listed buttons are hidden before the capture and shown again once the file exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

public class ScreenShotKontrolerDrugeScene : MonoBehaviour {

    private KontrolaZvuka sviZvuci;
    public GameObject ShareScreenZaSlike;
    public GameObject slika;
    public Material SlikanaSlika1;
    public GameObject Kamera;
    string putanja;
    public GameObject[] DugmiciDrugaScenaZaGasenja;
    /// <summary>
    /// Set to false when a capture starts and back to true only at the end of the coroutine.
    /// </summary>
    bool mozeSlika = true;
    /// <summary>
    /// Screen aspect ratio, width over height, used to size the preview. For example, 1920x1080
    /// gives about 1.78.
    /// </summary>
    public static float odnosShareSlika = 0;
    //**************
    void Start()
    {
        if (!Directory.Exists(Application.persistentDataPath + "/MyBestFriendAnna"))
            Directory.CreateDirectory(Application.persistentDataPath + "/MyBestFriendAnna");
    }
    //******************
    public void Slikaj()
    {
        if (mozeSlika)
        {
            mozeSlika = false;
            StartCoroutine("ScreenShot");
        }
    }
    //*****************
    IEnumerator ScreenShot()
    {

        odnosShareSlika = (float)Screen.width / (float)Screen.height;

        yield return new WaitForEndOfFrame();
        int brojka;
        // The counter persists in PlayerPrefs under `brojka`. If the stored value is 3, the code
        // tries Photo04; if that file already exists it tries Photo05, and so on. The first free
        // number is then stored.
        if (PlayerPrefs.HasKey("brojka"))
        {
            brojka = PlayerPrefs.GetInt("brojka");
        }
        else
        {
            brojka = 0;
        }
        brojka++;
        Kamera.SetActive(true);
        for (int i = 0; i < DugmiciDrugaScenaZaGasenja.Length; i++)
        {
            DugmiciDrugaScenaZaGasenja[i].SetActive(false);
        }
        while (File.Exists(Application.persistentDataPath + "/MyBestFriendAnna/Photo0" + brojka.ToString() + ".png"))
        {
            brojka++;
        }
        PlayerPrefs.SetInt("brojka", brojka);
        putanja = Application.persistentDataPath + "/MyBestFriendAnna/Photo0" + brojka.ToString() + ".png";
        Debug.Log(putanja);
        yield return new WaitForFixedUpdate();
        Resources.UnloadUnusedAssets();
        if (Screen.width < 800)
        {
            Application.CaptureScreenshot("/MyBestFriendAnna/Photo0" + brojka.ToString() + ".png", 1);
        }
        else
        {
            Application.CaptureScreenshot("/MyBestFriendAnna/Photo0" + brojka.ToString() + ".png", 1);
        }
        // Polls every two frames until the PNG is on disk, then waits another 0.3 s before reading
        // it.
        while (!File.Exists(putanja))
        {
            yield return null;
            yield return null;
        }
        yield return new WaitForSeconds(0.3f);

        string put = string.Empty;
        put = Application.persistentDataPath + "/MyBestFriendAnna/Photo0" + brojka.ToString() + ".png";


        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("OsveziGaleriju", put);
        }

        Kamera.SetActive(true);
        for (int i = 0; i < DugmiciDrugaScenaZaGasenja.Length; i++)
        {
            DugmiciDrugaScenaZaGasenja[i].SetActive(true);
        }
        Texture2D tex = null;
        if (File.Exists(put))
        {
            byte[] fileData = File.ReadAllBytes(put);
            // The 2x2 size is only a placeholder; `LoadImage` replaces it with the PNG's real
            // size.
            tex = new Texture2D(2, 2, TextureFormat.ARGB32, false);
            tex.LoadImage(fileData);
            int sirinaSlike = tex.width;
            int visinaSlike = tex.height;


            // The preview is 6 units tall and 6 times the aspect ratio wide. For example, 1.78
            // gives a 10.67 x 6 quad.
            slika.transform.localScale = new Vector3(6 * odnosShareSlika, 6, 0.1f);
            SlikanaSlika1.mainTexture = tex;
        }
        mozeSlika = true;
        // The string argument is ignored.
        UpaliShareEkran("ddd");
    }
    //===============================================
    public void UpaliShareEkran(string nesto)
    {
        ShareScreenZaSlike.SetActive(true);
    }
    //===============================================
    public void UgasiShareEkran(string nesto)
    {
        ShareScreenZaSlike.SetActive(false);
    }
    //===============================================
   


}
