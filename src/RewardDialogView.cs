using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Single-instance dialog opened through ViewBase.OpenView; m_Content holds its text.
/// </summary>
public class RewardDialogView : ViewBase<RewardDialogView> {
    public Text m_Content;

    // Start is called before the first frame update
    void Start () {
    }

    // Update is called once per frame
    void Update () {

    }
}
