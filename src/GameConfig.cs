/*
 * Declares parameterless void delegate types that serve as callback signatures for game events.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public delegate void VictoryHandle();
public delegate void UIUpdateDataHandle();
public delegate void ObstacleBrickHandle();
public delegate void TurnOfEndHander();
//看完视频的回调
public delegate void CallBackCompleteViewVideo();
