/*
 * Texture wrap modes; MirroredRepeat comes first, so it is the default value.
 */
namespace Spine {
public enum TextureWrap {
    MirroredRepeat, ClampToEdge, Repeat
}
}
