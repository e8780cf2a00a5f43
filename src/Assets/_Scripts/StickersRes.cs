/*
 * Holds static lookup tables on a MonoBehaviour: sticker display names, per-entry Vector2 offsets
 * and per-entry starting rotations. The fields are static and initialised once, no matter how many
 * instances exist or whether any do. Code elsewhere reads them through the class name, as
 * StickersRes.StickersNames, StickersRes.offsets and StickersRes.startingRotation. The arrays are
 * public and not readonly, so any code can replace them or change an element. Such a change is
 * seen by every reader at once and lasts for as long as the static data lives.
 */
using UnityEngine;

/// <summary>
/// Declares no instance members, so attaching this component to an object adds no state of its own.
/// </summary>
public class StickersRes : MonoBehaviour {

    /// <summary>
    /// Names in display form, some carrying a rarity suffix in mixed case such as "- rare", "-
    /// RARE" or "- EPIC". Entries are not all unique; for example, "MOVIE NIGHT" occurs twice, so
    /// an entry has to be identified by its index rather than by looking up its name. Any code that
    /// reads rarity from this text has to allow for the differing case.
    /// </summary>
    public static string[] StickersNames = new string[] { "#1", "#2 - rare", "#3", "#4 - rare", "#7", "#13", "#16", "#17 - epic", "#24", "MASHA #1",
            "MASHA #2", "MASHA #10", "MASHA #11 - RARE", "MASHA #13", "MASHA #15 - RARE", "MASHA #17", "MASHA #18", "MASHA #19 - EPIC", "MASHA #20",
            "CHEERS - RARE", "COOL - EPIC", "GYM", "HELLO", "HUG ME", "LOL - RARE", "MISS YOU", "NO", "SO BORED", "ADDICTED", "BON APETIT",
            "FOR YOU", "HAPPY BIRTHDAY", "KISSES - EPIC", "LOVE", "MY CUTIE", "PEACE OF CAKE - RARE", "Cheers", "Coffee - RARE", "Ha-ha",
            "Hungry", "Late", "Movie-time - RARE", "Oooops", "Relax - EPIC", "#5", "#6", "#8 - RARE", "#11", "#19", "#25 - RARE", "#28",
            "#30 - EPIC", "#33", "BFF - EPIC", "YUMMY - RARE", "YES!", "PLEASE", "OMG - RARE", "MOVIE NIGHT", "FACE PALM", "BYE BYE",
            "HMM", "DONT GO", "MISS YOU - RARE", "MOVIE NIGHT", "SLEEP", "SO HANDSOME - EPIC", "SWEET DREAMS", "WASSUP", "YAY", "Selfie - EPIC",
            "Training - RARE", "Woohooo", "Chill - RARE", "Busy", "Hello", "Face-palm", "OK", "#9", "#10", "#12 - RARE", "#15", "#18", "#21 - EPIC",
            "#32", "MASHA #3", "MASHA #4 - RARE", "MASHA #5", "MASHA #6 - RARE", "MASHA #7", "MASHA #8", "MASHA #9 - RARE", "MASHA #12", "MASHA #14",
            "MASHA #16 - EPIC", "GOOD MORNING", "GOOD NIGHT", "HAPPY BIRTHDAY - RARE", "KISS - EPIC", "BROKEN-HEART", "LATE", "LOVE - RARE", "THANK YOU",
            "Birthday", "I-rock", "In love", "Night", "OMG", "Party", "Sick", "Sorry", "Sup", "#14", "#20 - EPIC", "#22", "#23 - RARE", "#26", "#27",
            "#29 - EPIC", "#31" };


    /// <summary>
    /// Position of each entry in this array is its index for lookups. The short numeric comments
    /// inside the initialiser mark where particular indices fall, and adding or removing an element
    /// moves every index after it. Any code that pairs this array with the name or rotation arrays
    /// by index depends on that alignment.
    /// </summary>
    public static Vector2[] offsets = new Vector2[]{ new Vector2(0.8275f, 0.721f), new Vector2(0.8295f, 0.635f) ,
        new Vector2(0.8285f, 0.591f), new Vector2(0.8325f, 0.608f),
        new Vector2(0.8245f, 0.499f), new Vector2(0.8275f, 0.619f),

        new Vector2(0.8325f, 0.503f), new Vector2(0.8255f, 0.567f),
        new Vector2(0.8265f, 0.608f), new Vector2(0.8295f, 0.552f),
        new Vector2(0.8305f, 0.713f),
        //11
        new Vector2(0.8295f, 0.558f), new Vector2(0.8285f, 0.736f),
        new Vector2(0.8245f, 0.515f),
        new Vector2(0.8205f, 0.569f), new Vector2(0.8285f, 0.635f),
        new Vector2(0.8885f, 0.629f), new Vector2(0.8275f, 0.619f),
        //18
        new Vector2(0.8285f, 0.745f), new Vector2(0.8245f, 0.613f),
        new Vector2(0.8275f, 0.647f), new Vector2(0.8245f, 0.609f),
        //22
        new Vector2(0.8285f, 0.737f),

        //23
        new Vector2(0.8275f, 0.528f), new Vector2(0.8285f, 0.638f),
        new Vector2(0.8285f, 0.56f), new Vector2(0.8285f, 0.815f),
        //27
        new Vector2(0.8255f, 0.5734f), new Vector2(0.8275f, 0.617f),
        new Vector2(0.8235f, 0.6f), new Vector2(0.8275f, 0.603f),
        //31
        new Vector2(0.8295f, 0.766f), new Vector2(0.8285f, 0.593f),
        new Vector2(0.8285f, 0.582f), new Vector2(0.8305f, 0.573f),
        new Vector2(0.8265f, 0.627f), new Vector2(0.8285f, 0.621f),
        new Vector2(0.8255f, 0.593f),
        //38
        new Vector2(0.8355f, 0.652f), new Vector2(0.8305f, 0.531f),
        new Vector2(0.8285f, 0.585f), new Vector2(0.8285f, 0.695f),
        new Vector2(0.8285f, 0.614f), new Vector2(0.8285f, 0.589f),
        new Vector2(0.8285f, 0.537f), new Vector2(0.8265f, 0.609f),
        new Vector2(0.8285f, 0.569f), new Vector2(0.8305f, 0.564f),
        new Vector2(0.8285f, 0.571f), new Vector2(0.8255f, 0.659f),
        new Vector2(0.8295f, 0.598f), new Vector2(0.8325f, 0.572f),
        new Vector2(0.8305f, 0.585f), new Vector2(0.8325f, 0.519f),
        new Vector2(0.8255f, 0.598f), new Vector2(0.8305f, 0.58f),
        new Vector2(0.8265f, 0.512f), new Vector2(0.8235f, 0.53f),
        new Vector2(0.8305f, 0.679f), new Vector2(0.8305f, 0.533f),
        new Vector2(0.8285f, 0.575f), new Vector2(0.8285f, 0.614f),
        new Vector2(0.8285f, 0.614f), new Vector2(0.8265f, 0.779f),
        new Vector2(0.8265f, 0.745f), new Vector2(0.8285f, 0.567f),
        new Vector2(0.8305f, 0.632f), new Vector2(0.8325f, 0.537f),
        new Vector2(0.8295f, 0.891f), new Vector2(0.8545f, 0.851f),
        new Vector2(0.8295f, 0.639f), new Vector2(0.8295f, 0.694f),
        new Vector2(0.8275f, 0.828f), new Vector2(0.8285f, 0.654f),
        new Vector2(0.8315f, 0.748f),
        new Vector2(0.8215f, 0.687f), new Vector2(0.8335f, 0.706f),
        new Vector2(0.8265f, 0.704f), new Vector2(0.8335f, 0.734f),
        new Vector2(0.8335f, 0.673f), new Vector2(0.8265f, 0.64f),
        new Vector2(0.8315f, 0.711f), new Vector2(0.8335f, 0.737f),
        new Vector2(0.8315f, 0.664f), new Vector2(0.8315f, 0.586f),
        new Vector2(0.8315f, 0.539f), new Vector2(0.8335f, 0.57f),
        new Vector2(0.8285f, 0.661f), new Vector2(0.8265f, 0.619f),
        new Vector2(0.8285f, 0.57f), new Vector2(0.8315f, 0.581f),
        new Vector2(0.8285f, 0.603f), new Vector2(0.8245f, 0.638f),
        new Vector2(0.8285f, 0.619f), new Vector2(0.8315f, 0.6f),
        new Vector2(0.8335f, 0.589f), new Vector2(0.8285f, 0.621f),
        new Vector2(0.8285f, 0.596f), new Vector2(0.8315f, 0.643f),
        new Vector2(0.8315f, 0.57f), new Vector2(0.8315f, 0.558f),
        new Vector2(0.8315f, 0.621f), new Vector2(0.8365f, 0.781f),
        new Vector2(0.8265f, 0.666f), new Vector2(0.8275f, 0.562f),
        new Vector2(0.8295f, 0.533f), new Vector2(0.8345f, 0.573f),
        new Vector2(0.8275f, 0.54f), new Vector2(0.8275f, 0.619f),
        new Vector2(0.8245f, 0.56f), new Vector2(0.8275f, 0.648f),
        new Vector2(0.8315f, 0.602f), new Vector2(0.8275f, 0.666f),
        new Vector2(0.8305f, 0.666f), new Vector2(0.8395f, 0.855f),
        new Vector2(0.8245f, 0.685f), new Vector2(0.8245f, 0.715f),
        new Vector2(0.8245f, 0.838f)
    };


    /// <summary>
    /// Starting rotation values looked up by index, in the same way as offsets. A value written as
    /// 0f is the same as 0.0f. The entries are plain floats, so the way a value is applied, and any
    /// wrapping past a full turn, depends on the code that reads it.
    /// </summary>
    public static float[] startingRotation = new float[] {0.0f, -26.71f, 10.05f, 11.82f, 21.69f, 0.0f,
        0.0f, -3.4f, -11.4f, 32.27f, -112.41f,
        -46.47f, 35.21f, -3.5f, 30.4f, 29.7f, 0.0f, 0.0f, 0.0f, 1.2f, 0.0f, 86.41f,
        6.66f, 3.39f, -1.95f, -1.24f, 41.2f, 2.45f, 3.0f, -4.69f,
        0.0f, 0.0f, 9.0f, 50.1f, 29.1f, 0.0f, 0.0f, 6.5f, 0.0f, -35.84f,
        0.6f, -30.0f, -14.8f, 0.0f, 37.1f, 0.0f, 0.0f, 0.0f, -11.8f, 0.0f,
        0.0f, -0.5f, 0.0f, 0.0f, -9.58f, -7.3f, 0f, 157.5f, 15.07f, 10.0f,
        7.23f, 33.08f, 0.0f, -44.6f, 45.2f, -70.4f, 0.0f, 8.38f, 0.0f, -90.0f, 0.0f,
        0.0f, 0.0f, 0.0f, -16.4f, 0.0f, 0.0f, -8.15f, 0.0f, -32.5f, -60.2f, 270.4f,
        -33.24f, 3.8f, 0.0f, 0.0f, -45.6f, -45.8f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, -31.42f, -8.03f, 111.4f, -122.9f, -17.6f,
        -89.47f, -0.5f, -7.91f, -33.6f, -54.1f, -30.37f, -31.06f, -36.9f, -51.0f, -29.06f, 60.4f, 59.2f, -29.7f, -32.0f, -13.17f,
        -29.27f, -90.0f, 6.95f, -10.9f, 0.0f
    };
}
