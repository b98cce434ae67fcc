/*
 * Names the two modes of play, free and career, as an enum.
 */
using UnityEngine;

public enum GameMode
{
	FreeMode,
	CareerMode
}
