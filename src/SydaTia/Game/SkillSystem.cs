/*
 * Adds nothing to AbstractSkillSystem; GameLevel holds one shared instance of it.
 */
using UnityEngine;

using Qarth;

namespace SydaTia.Game
{
	public class SkillSystem : AbstractSkillSystem
    {
       
    }
}
