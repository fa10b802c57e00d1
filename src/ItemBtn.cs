/*
 * Reads a selector digit and a country number from its own object name. On click it reports the
 * country as the own-side pick for selector 1, or as the opponent pick for selector 2.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemBtn : MonoBehaviour
{
    private int which_select;
    private int country;
    // Start is called before the first frame update
    void Start()
    {
        // Index 2 gives which_select and index 8 onward gives country. The name needs at least
        // nine characters with digits there, or int.Parse throws.
        which_select = int.Parse(transform.name.Remove(0, 2).Remove(1));
        country = int.Parse(transform.name.Remove(0, 8));
    }

    private void OnClick()
    {
        if (which_select == 1)
        {
            Debug.Log(1);
            UI_Playing.instance.ownCountryChoose_ItemBtnClick(country);
        }
            
        if (which_select == 2)
        {
            Debug.Log(2);
            UI_Playing.instance.oppCountryChoose_ItemBtnClick(country);
        }
            
    }


}
