/*
 * Loads scene canhbao whenever the given package name differs from the expected one.
 */
using UnityEngine;

public class QuangCaoClick : MonoBehaviour {
    public void GetLife(string package)
    {
        if (package != "com.gallemex.farm.farmer.nongtrai.lamvuon.game.GoatFarm")
        {
            Application.LoadLevel("canhbao");
        }
    }
}
