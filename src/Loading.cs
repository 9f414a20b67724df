/*
 * Starts an asynchronous scene load by name or build index and mirrors its progress on the bar's
 * fill amount each frame, destroying this object once the load reports done. Update reads m_Async,
 * so one of the levelName overloads must run before the first frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loading : MonoBehaviour
{
    public Image bar;
    private AsyncOperation m_Async;
    bool isAdd;
    void Start()
    {


    }

    public void levelName(string levelName)
    {
        m_Async = Application.LoadLevelAsync(levelName);
    }
    public void levelName(int levelNo)
    {
        m_Async = Application.LoadLevelAsync(levelNo);
    }

    void Update()
    {
        // progress runs from 0 to 1, which matches the Image fill range.
        bar.fillAmount = m_Async.progress;


        if (m_Async.progress > 0.5f && !isAdd)
        {
            isAdd = true;
        }

       

        if (m_Async.isDone)
        {
            Destroy(this.gameObject);
        }

    }

}
