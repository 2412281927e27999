/*
 * Animates the end-of-level paper total. Start hides the counter text, builds the paper pool and
 * hides the pool's own sprite. ShowTotalPapers is a coroutine, so the caller must run it with
 * StartCoroutine. It spawns one paper per unit with a stamp sound, stacking them in columns of ten
 * while the text counts up.
 */
using UnityEngine;
using System.Collections;

public class FinalPaperCount : MonoBehaviour {

    public FinalPapers papersPool;
    public Archivo archivo;
    public GUIText paperTxt;

    private int contador = 0;
    private  int columnas;
    private int resto;
    private int totalPapeles;
    private float posX;
    private float posY;
    private float delayS;

    public FinalPaperCount() { }
    
    void Start() {
        paperTxt.enabled = false;
        papersPool.CreatePool();
        papersPool.GetComponent<SpriteRenderer>().enabled = false;
    }

    /// <summary>
    /// The contador, posX and posY fields are not reset at the start, so a second run continues the
    /// count and positions from the first run.
    /// </summary>
    public System.Collections.IEnumerator ShowTotalPapers() {
        totalPapeles = archivo.GetTotalPapers();
        columnas = totalPapeles / 10;
        // For example, 37 papers give 3 full columns and a remainder of 7. Above 50 papers the
        // per-paper delay drops from 0.05 s to 0.025 s.
        resto = totalPapeles % 10;
        paperTxt.enabled = true;

        if (totalPapeles > 50) {
            delayS = 0.025f;
        }else {
            delayS = 0.05f;
        }

        for (int i = 0; i < columnas; i++) {
            posX = i;
            // Each column starts at y = -1.9 and rises 0.2 per paper, and the columns step one
            // unit right of the pool's x.
            posY = -1.9f;
            for (int j = 0; j < 10; j++) {
                yield return new WaitForSeconds(delayS);
                SoundManager.SoundInstance.PlayStamp();
                contador++;
                paperTxt.text = contador.ToString();
                papersPool.Spawn(new Vector3(papersPool.transform.position.x + posX, posY, papersPool.transform.position.z));
                posY += 0.2f;
            } yield return 0;
        }

        if (resto != 0) {
            posY = -1.9f;
            // posX still holds the last full column's index, so the remainder column lands one
            // unit to its right. Unlike the full columns, this posX already includes the pool's x,
            // which is why the spawn below uses it directly.
            posX = papersPool.transform.position.x + posX + 1.0f;
            for (int i = 0; i < resto; i++) {
                yield return new WaitForSeconds(delayS);
                SoundManager.SoundInstance.PlayStamp();
                contador++;
                paperTxt.text = contador.ToString();
                papersPool.Spawn(new Vector3(posX, posY, papersPool.transform.position.z));
                posY += 0.2f;
                yield return 0;
            }
        }   
    }

}
