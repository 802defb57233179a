/*
 * Shows a score in a UI text by tweening the displayed number from the old score to the current
 * score over one second. Start builds one sequence, and Update appends a new tween to it each time
 * the A key adds 100 points.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class ScoreIncrease : MonoBehaviour
{
    private Sequence mScoreSequence;

    [SerializeField] private Text mscoreText;
    public int mcurrentScore;
    public int moldScore;
    private void Start()
    {
        mScoreSequence = DOTween.Sequence();
        mScoreSequence.SetAutoKill(false);
        mScoreSequence.Append(DOTween.To(value =>
                                 {
                                     // Flooring shows whole numbers only, so an interpolated 150.7
                                     // on the way from 100 to 200 shows as 150.
                                     var temp = Math.Floor(value);
                                     mscoreText.text = "" + temp;
                                 }, moldScore, mcurrentScore, 1)) ; 
        // The new old score becomes the start value for the next tween.
        moldScore = mcurrentScore;
    }
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            mcurrentScore += 100;
            mScoreSequence.Append(DOTween.To(value =>
                                 {
                                     var temp = Math.Floor(value);
                                     mscoreText.text = "" + temp;
                                 }, moldScore, mcurrentScore, 1));
            moldScore = mcurrentScore;
        }
    }
}
