/*
 * Lists the asset kinds a uasset can be tagged as, with None and Unknown beside them.
 */
namespace Tekken7Toolkit.IO
{
    public enum UFileType
    {
        None,
        Unknown,
        Material,
        SkeletonMesh,
        CharacterItem,
        Customize,
        Skeleton,
        Event,
        Animation,
        EffectItem,
        ExtraItem,
        AuraItem,
        Blueprint,
        BlueprintInterface,
        Texture,
    }
}
