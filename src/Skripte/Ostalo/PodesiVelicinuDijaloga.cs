/*
 * Stretches a dialog to the height set in the Inspector by moving its top and bottom pieces and
 * scaling its middle pieces. It also runs in edit mode, and applies the height only when the value
 * changes and pomeraj is set.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PodesiVelicinuDijaloga : MonoBehaviour
{
    public Transform gore;
    public Transform dole;
    public Transform sredinaCrveno;
    public Transform sredinaOkvir;
    public float visinaDijaloga;
    float prethodnaVisina;
    public bool pomeraj = false;

    void Start()
    {
    }
	
	void Update()
    {
        // prethodnaVisina is updated even when pomeraj is off, so switching pomeraj on later
        // applies nothing until the height changes again.
        if (this.visinaDijaloga != prethodnaVisina) {
            prethodnaVisina = visinaDijaloga;
            if (pomeraj) {
                this.PodesiVisinu(visinaDijaloga);
            }
        }
    }

    /// <summary>
    /// For a height of 2: top y = 1.511, bottom y = -1.476, red middle scale y = 4, frame scale y =
    /// 3.68.
    /// </summary>
    public void PodesiVisinu(float visinaDijaloga) {
        this.gore.localPosition = new Vector3(0f, visinaDijaloga-0.489f, 0f);
        this.dole.localPosition = new Vector3(0f, -visinaDijaloga + 0.524f, 0f);
        this.sredinaCrveno.localScale = new Vector3(1f, visinaDijaloga * 2f, 1f);
        this.sredinaOkvir.localScale = new Vector3(1f, visinaDijaloga * 1.34f+1f, 1f);
    }
}
