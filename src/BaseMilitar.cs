/*
 * Drives the military base scenery from game state changes. Entering PreparingToRun hides the bomb
 * and tap-to-play prompt and blows the gates open with sound and particles. Either running state
 * rewinds the gates, and the main menu shows the prompt and bomb again. Each frame also refreshes
 * the localized high-score label and value.
 */
using UnityEngine;

public class BaseMilitar : Core.BaseBehaviour
{
    public GameObject sirene;
    public GameObject bomba;
    public GameObject taptoplay;
    public GameObject l_gategroup;
    public GameObject r_gategroup;
    public GameObject gateExplosion;
    public TextMesh m_Score;
    public TextMesh m_ScoreLabel;

    protected override void OnChangeState(Core.States state)
    {
        switch (state)
        {
            case Core.States.PreparingToRun:                
                bomba.SetActive(false);
                taptoplay.SetActive(false);

                Sound.PlayMilitaryBaseExplosion();

                l_gategroup.GetComponent<Animation>().Play("l_gate_explode");
                r_gategroup.GetComponent<Animation>().Play("r_gate_explode");
                Effects.Play("CFXM2_GroundWoodHit_Front", gateExplosion.transform.position);
                break;

            case Core.States.Running:
            case Core.States.RunningTutorial:
                l_gategroup.GetComponent<Animation>().Play("l_gate_rewind");
                r_gategroup.GetComponent<Animation>().Play("r_gate_rewind");
                break;

            case Core.States.MainMenu:
                taptoplay.SetActive(true);
                bomba.SetActive(true);
                break;
        }
    }

    void Update()
    {
        // Rewritten every frame, so a new language or high score shows without any event.
        m_ScoreLabel.text = Localization.Get("HighScore");
        m_Score.text = BaseData.playerConfig.HighScore.ToString();
    }
}
