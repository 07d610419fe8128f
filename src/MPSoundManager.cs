using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class MPSoundManager
{
	public static MPSoundManager getInstance() { return default; }
	public void PlaySound(string name) { }
}
