using UnityEngine;

//Catch the Cake: donji majmun, hoda kao gornji
public class kretanjeMajmunaDole : kretanjeMajmunaGore
{
}
