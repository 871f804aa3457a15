/*
 * Base behaviour for pooled UI panels. GuiController calls DoUpdate and OnAndroidBackButton on the
 * current panel, and OnClose returns the object to the pool.
 */
using UnityEngine;
using Core;

public class PanelController : BaseBehaviour {

	protected GuiController GuiController {
		get {
			// Looked up on every access, so the panel must be a direct child of the object holding
			// GuiController.
			return this.transform.parent.GetComponent<GuiController>();
		}
	}

	public virtual void DoUpdate(float deltaTime) {
	}

    public virtual void OnClose() {
        Pool.DropObject(this.gameObject);
    }

	public virtual void OnAndroidBackButton() {
	}

    public void OnBackBtnClick()
    {
        GuiController.NewOpenMainPanel();
    }

	public void Show() {
		gameObject.SetActive(true);
	}

	public void Hide() {
		gameObject.SetActive(false);
	}

    protected void Clear(GameObject parent)
    {
        // Walks the children backward because DestroyImmediate removes them at once; inactive
        // children are kept.
        for (int i = parent.transform.childCount - 1; i >= 0; i--)
        {
            if (parent.transform.GetChild(i).gameObject.activeSelf)
            {
                GameObject.DestroyImmediate(parent.transform.GetChild(i).gameObject);
            }
        }
    }
}
