/*
 * Declares inspector fields for a snapping button panel but defines no methods, so it has no
 * runtime behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class SnapToElements : MonoBehaviour
{

    public RectTransform panel;
    public Button[] bttn;
    public RectTransform center;

    public float[] distance;
    public float distReposition;

    private bool dragging = false;
    private int bttnDistance;
    private int minButtonNum;
    public int startButton = 1;
    private int bttnLength;
    private bool messageSend;
    private float LerpSpeed = 5f;
    
    private bool targetNearestButton = true;


}
