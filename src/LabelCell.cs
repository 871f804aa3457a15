/*
 * Header row that shows a localized, upper-cased label and makes itself and its text visible.
 */
using System;
using UnityEngine;

public class LabelCell : Core.BaseBehaviour
{
    public UILabel m_Title;

    public void Init(string label)
    {
        m_Title.text = Localization.Get(label).ToUpper();
        gameObject.SetActive(true);
        m_Title.gameObject.SetActive(true);
    }
}
