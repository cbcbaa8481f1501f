using UnityEngine;

public class Police : MonoBehaviour
{
    /// <summary>
    /// Must be assigned in the Inspector; Update dereferences it every frame.
    /// </summary>
    public GameObject Traget;

    public float dis_Limit = 1f;

// Start is called before the first frame update
void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Inclusive check, so touching exactly at dis_Limit counts as caught; runs every frame
        // while in range, so the failed screens are re-shown repeatedly.
        if (Vector3.Distance(gameObject.transform.position, Traget.transform.position) <= dis_Limit)
        {
            GameObject.Find("GamePlay").GetComponent<GamePlay>().Level_Faild.SetActive(true);

            GameObject.Find("GamePlay").GetComponent<GamePlay>().Level_Faild2.SetActive(true);

            GameObject.Find("GamePlay").GetComponent<GamePlay>().gamestop = true;


        }
    }
}
