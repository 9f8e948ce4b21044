using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 结算界面的动画事件
/// </summary>
public class AnimtionEevent : MonoBehaviour
{
    public AudioClip Dobule;            //双倍金币滚动时循环的音效
    public string scene = "Loading";

    /// <summary>
    /// The end of the "Continue" clip: back to the menu.
    /// </summary>
    public void OnContinueOver()
    {
        SceneManager.LoadScene(scene);
    }
}
