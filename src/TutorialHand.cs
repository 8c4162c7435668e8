/*
 * Resets the UI line at start; once activated, waits a tenth of a second before setting the
 * line-drawing flag, which Update checks first.
 */
using System.Collections;
using UnityEngine;

public class TutorialHand : MonoBehaviour
{
    private bool m_drawLine;

    private void Start()
    {
        UI.Instance.ResetLine();
    }

    private void Update()
    {
        if (!m_drawLine)
        {
            return;
        }
    }

    private void ActivateLineDrawing()
    {
        StartCoroutine(WaitToDraw());
    }

    private IEnumerator WaitToDraw()
    {
        yield return new WaitForSeconds(.1f);
        m_drawLine = true;
    }
}
