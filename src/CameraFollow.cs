/*
 * Moves the camera toward its target's x and z, keeping its own height, whenever the pointer is
 * outside a fixed central pixel rectangle.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class CameraFollow : MonoBehaviour
{
  public Transform followTransform;
  private float speed = 1.0f;
  private void FixedUpdate()
  {
    if (!(Input.mousePosition.y > 100 && Input.mousePosition.y <= 900 && Input.mousePosition.x > 100 && Input.mousePosition.x <= 1800))
      {
      transform.position = Vector3.MoveTowards(transform.position, new Vector3(followTransform.position.x, transform.position.y, followTransform.position.z), Time.deltaTime * speed);
      }
  }
}
