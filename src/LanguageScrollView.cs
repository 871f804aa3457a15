/*
 * Rebuilds the language list on request: it clears the previously created cells, then clones one
 * cell per known language from the template, ticks the selected one and lays the table out.
 */
using UnityEngine;

public class LanguageScrollView : MonoBehaviour
{
   	public UnityEngine.GameObject languageCellPreFab;

    private UIScrollView scrollView;
    private UITable table;

    private void Awake()
    {
        scrollView = gameObject.GetComponentInChildren<UIScrollView>();
        table = scrollView.gameObject.GetComponentInChildren<UITable>();
        // The template stays inactive, which is how the clearing loop tells it apart from the
        // clones.
        languageCellPreFab.SetActive(false);
    }
    
    public void ShowLanguages(string selected)
    {
        // Walks backwards because DestroyImmediate removes the child at once and shifts the later
        // indices.
        for (int j = (table.gameObject.transform.childCount - 1); j >= 0; j--)
        {
            if (table.gameObject.transform.GetChild(j).gameObject.activeSelf)
            {
                GameObject.DestroyImmediate(table.gameObject.transform.GetChild(j).gameObject);
            }
        }
        scrollView.ResetPosition();
        table.Reposition();
        
        var languages = Localization.knownLanguages;

		foreach (string language in languages) {
			LanguageCell cell = NGUITools.AddChild(table.gameObject, languageCellPreFab).GetComponent<LanguageCell>();
			if(language == selected) cell.ToggleCheck(true);
			cell.gameObject.SetActive(true);
			cell.Init(language);
		}        
        scrollView.ResetPosition();
        table.Reposition();
    }
}
