// Stands in for hoMove's PathManager: the path's waypoints are its children, in order.
using UnityEngine;

public class PathManager : MonoBehaviour {
}
