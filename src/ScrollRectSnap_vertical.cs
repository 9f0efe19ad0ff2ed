/*
 * Keeps a vertically scrolled panel of buttons from coming to rest beyond its first or last
 * button. Each frame, Update measures every button's world-space vertical offset from a center
 * marker and records the index of the nearest one. While no drag is active, a panel scrolled past
 * either end is eased back toward that end button's position. StartDrag and EndDrag toggle that
 * easing.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollRectSnap_vertical : MonoBehaviour
{
    //Set From Unity Editor
    public RectTransform panel; 
    public Button[] bttn; 
    public RectTransform center; 

    public float[] distance; 
    public float[] distReposition;
    private bool dragging = false; 
    private int bttnDistance;
    private int minButtonNum;
    private int bttnLength;

    /// <summary>
    /// Requires at least two buttons, since the spacing is read from bttn[0] and bttn[1].
    /// </summary>
    void Start()
    {
        bttnLength = bttn.Length;
        distance = new float[bttnLength];
        distReposition = new float[bttnLength];
        //Get distance between buttons
        bttnDistance = (int)Mathf.Abs(bttn[1].GetComponent<RectTransform>().anchoredPosition.y - bttn[0].GetComponent<RectTransform>().anchoredPosition.y);
    }

    void Update()
    {
        for (int i = 0; i < bttn.Length; i++)
        {
            // Signed offset in world units, positive when the button sits below the center marker.
            distReposition[i] = center.GetComponent<RectTransform>().position.y - bttn[i].GetComponent<RectTransform>().position.y;
            distance[i] = Mathf.Abs(distReposition[i]);
        }

        // Ties go to the last matching index, because the loop below keeps overwriting
        // minButtonNum.
        float minDistance = Mathf.Min(distance);
        for (int a = 0; a < bttn.Length; a++)
        {
            if (minDistance == distance[a])
            {
                minButtonNum = a;
            }
        }
        if (!dragging)
        {
            // Bounds are the negated anchored y of the end buttons: with the first button at y =
            // -50, a panel below 50 is pulled back toward 50.
            if (panel.anchoredPosition.y < -bttn[0].GetComponent<RectTransform>().anchoredPosition.y)
            {
                LerpToBttn(-bttn[0].GetComponent<RectTransform>().anchoredPosition.y);
            }
            else if (panel.anchoredPosition.y  > -bttn[bttn.Length-1].GetComponent<RectTransform>().anchoredPosition.y)
            {
                LerpToBttn(-bttn[bttn.Length - 1].GetComponent<RectTransform>().anchoredPosition.y);
            }
        }

    }

    void LerpToBttn(float position)
    {
        // Closes 15 × deltaTime of the remaining gap per frame, so at 60 fps about a quarter of
        // the distance is covered each frame.
        float newY = Mathf.Lerp(panel.anchoredPosition.y, position, Time.deltaTime * 15f);
        Vector2 newPosition = new Vector2(panel.anchoredPosition.x, newY);

        panel.anchoredPosition = newPosition;
    }

    public void StartDrag()
    {
        dragging = true;
    }

    public void EndDrag()
    {
        dragging = false;
    }
}
