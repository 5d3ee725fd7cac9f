/*
 * Names four ways of skipping a scene: button, instant, instant complete, any key.
 */
namespace Belranix.SceneLoader {
	public enum SceneSkipType { Button, Instant, InstantComplete, AnyKey }
}
