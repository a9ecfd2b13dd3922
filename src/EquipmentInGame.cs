using UnityEngine;

public class EquipmentInGame : MonoBehaviour
{
    public GameObject[] Weapons;
    // Start is called before the first frame update
    void Start()
    {
        // Assumes Weapons has at least 6 entries.
        for(int i = 0;i < 6;i++)
        {
            Weapons[i].SetActive(false);
        }


        // Only the first slot saved as "true" is shown; return stops the loop, so a later equipped
        // slot stays hidden.
        for(int i = 0;i < 6;i++)
        {
            if(PlayerPrefs.GetString("Equipped" + i.ToString()) == "true")
            {
                Weapons[i].SetActive(true);
                return;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
