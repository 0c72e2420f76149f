/*
 * Spine timeline contract that poses a skeleton between lastTime and time, collecting events and
 * mixing the result by alpha.
 */
using System.Collections.Generic;

namespace Spine {
public interface Timeline {
	void Apply (Skeleton skeleton, float lastTime, float time, List<Event> events, float alpha);
}
}
