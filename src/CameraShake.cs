/*
 * Empty component; After_bullet_hit only switches it on when the bullet hits.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
    {
    



}
