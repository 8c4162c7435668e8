/*
 * Holds inspector-assigned labels for login, level, life and damage, plus target color sprites.
 */
using UnityEngine;

public class VersusPlayerInfos : MonoBehaviour 
{
    public UILabel LabelLogin;
    public UILabel LabelLevel;
    public UILabel LabelLife;
    public UILabel LabelDamage;

    public UISprite[] SpriteTargetColors;
}
