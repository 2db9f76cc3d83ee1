/// <summary>
/// Kinds of sale pack. The values are the packs' item types (kServer.TYPE_STARTER_PACK and
/// TYPE_ITEM_PACK_SEGMENTED), and the sale block lists each kind under its value as text.
/// </summary>
public enum kItemPackType
{
	STARTER = kServer.TYPE_STARTER_PACK,
	ITEM_PACK = kServer.TYPE_ITEM_PACK_SEGMENTED
}
