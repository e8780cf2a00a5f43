using UnityEngine;

// Catch the Cake: the lower monkey, walking as the upper one does.
public class kretanjeMajmunaDole : kretanjeMajmunaGore
{
}
