/*
 * Keeps the sprites under this table equally wide: each time the widget changes, they are resized
 * to share its width and the table is laid out again.
 */
using UnityEngine;

[RequireComponent(typeof(UIWidget))]
public class AdjustAbas : MonoBehaviour {

    void OnEnable()
    {
        GetComponent<UIWidget>().onChange += ResizeButtons;
    }
    
    void OnDisable()
    {
        GetComponent<UIWidget>().onChange -= ResizeButtons;
    }
    
    void ResizeButtons () {
        UITable table = GetComponent<UITable>();
        // Example: width 600, three children and padding.x 10 give floor(600 / 3 - 20) = 180.
        int maxWidth = Mathf.FloorToInt(GetComponent<UIWidget>().localSize.x / transform.childCount - table.padding.x * 2);
        foreach (UISprite sprite in GetComponentsInChildren<UISprite>())
        {
            sprite.width = maxWidth;
        }
        table.Reposition();
    }
}
