using UnityEngine;

public static class CameraExtension
{
    /// <summary>
    /// Sets the camera's near and far clip planes.
    /// </summary>
    public static void SetViewArea(this Camera _camera, float _near, float _far)
    {
        _camera.nearClipPlane = _near;
        _camera.farClipPlane = _far;
    }
}
