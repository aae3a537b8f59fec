// Stand-in for the map marker plug-in's component: a behaviour that PETrol switches off.
public class MapMarker : UnityEngine.MonoBehaviour { }
