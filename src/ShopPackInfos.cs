/*
 * Serializable texture and skin name pair, plus the kinds of shop pack.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

[Serializable]
public class TextureSkinPair
{
	public string TextureName;
	public string SkinName;

	public TextureSkinPair() { }
};

public enum ShopPackType
{
	DefenceSpecificPack,
	DefenceRandomPack,
	Mercenary,
	SoftCurrencyPack,
	HardCurrencyPack
};
