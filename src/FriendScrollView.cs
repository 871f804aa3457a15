/*
 * Rebuilds a scrolling table of friend rows from the ranking data, cloning an inactive template
 * row for each friend. Rows alternate between the normal background and one whose sprite atlas is
 * cleared. The table is then sorted by GameObject name in descending order.
 */
using Database.Objects;
using UnityEngine;

public class FriendScrollView : MonoBehaviour
{
    public GameObject friendCellPreFab;
    public UIScrollView scrollView;
    public UITable table;

    private void Awake() {
        scrollView = GetComponentInChildren<UIScrollView>();
        table = scrollView.gameObject.GetComponentInChildren<UITable>();

        friendCellPreFab.SetActive(false);
    }

    public void ShowFriends()
    {
        // Remove all previews widgets
        for (int i = table.gameObject.transform.childCount - 1; i >= 0; i--)
            if (table.gameObject.transform.GetChild(i).gameObject.activeSelf)
                DestroyImmediate(table.gameObject.transform.GetChild(i).gameObject);

        scrollView.ResetPosition();
        table.Reposition();

        bool isGray = false;
        // Show each cell
        foreach (FBFriend friend in BaseData.FBRanking.GetAll())
        {
            FriendCell cell = NGUITools.AddChild(table.gameObject, friendCellPreFab).GetComponent<FriendCell>();
            // Every second row loses its atlas, so alternate rows draw without that sprite.
            if (isGray)
                cell.GetComponent<UISprite>().atlas = null;
            isGray = !isGray;

            cell.gameObject.SetActive(true);
            cell.Init(friend);
        }
            
        table.sorting = UITable.Sorting.Custom;
        table.onCustomSort = SortByNameDesc;

        scrollView.ResetPosition();
        table.Reposition();
    }

    private int SortByNameDesc(Transform a, Transform b) {
        // Arguments are swapped so higher names come first, e.g. 0000005000 before 0000004200.
        return string.Compare(b.name, a.name);
    }
}
