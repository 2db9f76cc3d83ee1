// Stand-in for the cocos2d-style geometry helper (Geometry.ccp): makes a point.
using UnityEngine;

public static class Geometry
{
    public static Vector2 ccp(float x, float y)
    {
        return new Vector2(x, y);
    }
}
