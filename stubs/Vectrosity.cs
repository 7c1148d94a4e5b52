// Stand-in for the Vectrosity plug-in: a line prints what it would draw.
using System;
using UnityEngine;

public class VectorLine
{
    private string _name;
    private Vector3[] _points;
    private Material _material;
    private float _width;
    private float _textureScale;

    public VectorLine(string name, Vector3[] points, Material material, float width)
    {
        _name = name;
        _points = points;
        _material = material;
        _width = width;
    }

    public void SetTextureScale(float scale) { _textureScale = scale; }

    /// <summary>
    /// This only prints the ends; Vectrosity renders the line in the scene.
    /// </summary>
    public void Draw3D()
    {
        Console.WriteLine("[line] " + _name + " " + _points[0] + " -> " + _points[_points.Length - 1] + " material " + _material.name
            + " width " + _width + (_textureScale > 0 ? " texture scale " + _textureScale : ""));
    }
}
