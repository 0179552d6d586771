using UnityEngine;

[System.Serializable]
public class pooleri : MonoBehaviour {
    public Transform hylky;
    public Transform[] hylyt;

    public int hylkyCount = 20;
    public int laskuri;
    
    // Säätö:
    public Transform paalupaikka; // Alaoikealla sijainti kun seisoo ajotien reunalla.
    public float pykalaX = 5; // X-koordinaatiopaikan muutos.
    public float pykalaZ = 15; // Z-koordinaatiopaikan muutos.
    public int laneCount = 4; // Ajoteiden määrä. Palojen kappaleistoa luodaan hylkyCount / laneCount määrä jonoja.

    
    public void Start() {
        hylyt = new Transform[hylkyCount];
        
        for (int j=0; j<hylkyCount/laneCount; j++) {
              for (int i=0; i<laneCount; i++) {
                  hylyt[i+j*laneCount] = (Transform)Instantiate(hylky, paalupaikka.position + new Vector3(i*pykalaX, 0, j*-pykalaZ), Quaternion.identity);
                  hylyt[i+j*laneCount].SendMessage("Hold"); // Prefabin sisällä toiminto joka hibernoi palan.
              }
        }
    }
    
    public void Update() {
         if (Input.GetKeyDown("n")) Seuraava(); // Vaihto seuraavaan palaan käsin. Debugointiin.
    }
    
    public void Seuraava() {
         hylyt[laskuri].SendMessage("Hold");
         laskuri++;
         if (laskuri >= hylyt.Length) laskuri = 0;
    }
    
    public void Uusi(Vector3 pos, Quaternion rot, Vector3 velo, float energy ) {
        hylyt[laskuri].position = pos;
        hylyt[laskuri].rotation = rot;
        hylyt[laskuri].GetComponent<Rigidbody>().useGravity = true;
        hylyt[laskuri].GetComponent<Rigidbody>().AddForce(velo * energy);
        laskuri++;
        if (laskuri >= hylyt.Length) laskuri = 0;
    }
}
