/*
 * Component with empty Start and Update; it holds no state and does nothing.
 */
using UnityEngine;

public class World01_SocketMonster_Manager : MonoBehaviour
{
    private void Start()
    {
        
    }
    private void Update()
    {
        
    }
}
