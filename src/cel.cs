using System;
using UnityEngine;

[Serializable]
public class cel : MonoBehaviour {

    public GameObject kolco;
    public int num_pers = 1;

    public void Update() {
        if (global.hero_activ == num_pers) kolco.SetActive(true);
        else kolco.SetActive(false);
    }
}
