// Stand-in for the CN Controls joystick base (outside code). No member of it is called.
using UnityEngine;

public abstract class CNAbstractController : MonoBehaviour { }
