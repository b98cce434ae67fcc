// Stands in for the iTween tweening library: MoveTo and ScaleTo on a linear curve over scaled time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType { easeInBack, easeOutBack, easeOutElastic, easeInOutSine }
	public enum LoopType { none }

	/// <summary>One running tween per kind: 0 moves, 1 scales; a new one replaces the old.</summary>
	Hashtable[] tweens = new Hashtable[2];
	Vector3[] from = new Vector3[2];
	float[] elapsed = new float[2];

	public static Hashtable Hash(params object[] args){
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for(int i=0;i+1<args.Length;i+=2)
			table[args[i]] = args[i+1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args){
		Launch(target, args, 0);
	}

	public static void ScaleTo(GameObject target, Hashtable args){
		Launch(target, args, 1);
	}

	static void Launch(GameObject target, Hashtable args, int kind){
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		tween.tweens[kind] = args;
		tween.from[kind] = tween.get(kind);
		tween.elapsed[kind] = 0f;
	}

	bool local(int kind){
		return kind == 1 || (tweens[kind].ContainsKey("islocal") && (bool)tweens[kind]["islocal"]);
	}

	Vector3 get(int kind){
		return kind == 1 ? transform.localScale : local(kind) ? transform.localPosition : transform.position;
	}

	void set(int kind, Vector3 value){
		if(kind == 1)
			transform.localScale = value;
		else if(local(kind))
			transform.localPosition = value;
		else
			transform.position = value;
	}

	void Update(){
		for(int kind=0;kind<2;kind++){
			Hashtable args = tweens[kind];
			if(args == null)
				continue;
			float time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
			elapsed[kind] += Time.deltaTime;
			float t = time <= 0f ? 1f : Mathf.Clamp(elapsed[kind] / time, 0f, 1f);
			Vector3 to = from[kind];
			// Only x and y are read; iTween's z, position and delay keys are ignored here, so z
			// holds its starting value and every tween starts at once.
			if(args.ContainsKey("x")) to.x = Convert.ToSingle(args["x"]);
			if(args.ContainsKey("y")) to.y = Convert.ToSingle(args["y"]);
			set(kind, from[kind] + (to - from[kind]) * t);
			if(t >= 1f){
				tweens[kind] = null;
				if(args.ContainsKey("oncomplete")){
					GameObject receiver = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
					// oncompleteparams is not passed on, unlike iTween.
					receiver.SendMessage((string)args["oncomplete"]);
				}
			}
		}
	}
}
