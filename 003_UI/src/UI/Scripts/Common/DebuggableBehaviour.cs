/*
 * Empty abstract base deriving from BaseBehaviour; it adds no members.
 */
using Vexe.Runtime.Types;

namespace UI.Scripts.Common
{
	public abstract class DebuggableBehaviour : BaseBehaviour
	{
	}
}
