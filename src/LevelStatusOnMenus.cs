/*
 * Holds a level button's number and images for the menu managers to set, and grows the button from
 * zero to full size over two seconds on each enable.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LevelStatusOnMenus : MonoBehaviour
{
    [HeaderAttribute("Level Info")]

    public int levelNo;

    [HeaderAttribute("Sprites")]

    public Image baseImg;
    public Image lockIMG;
    public bool locked = true;

    void OnEnable()
    {
        transform.localScale = new Vector3(0, 0, 1);
        iTween.ScaleTo(this.gameObject, iTween.Hash("x", 1f, "y", 1f, "delay", 0f, "time", 2f));
    }

    public void OnClickLevel()
    {
        if (!locked)
        {
            
        }
    }
}
