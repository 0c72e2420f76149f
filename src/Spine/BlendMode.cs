/*
 * Spine blend modes, with normal as value zero and therefore the default.
 */
namespace Spine {
public enum BlendMode {
	normal, additive, multiply, screen
}
}
