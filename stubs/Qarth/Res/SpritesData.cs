// Stand-in for Qarth's SpritesData (not the real framework): a named list of sprites, read from JSON
// such as {"spritesList": [{"name": "fruit_0"}, ...]}.
using System.Collections.Generic;
using UnityEngine;

namespace Qarth
{
    public class SpritesData
    {
        public List<Sprite> spritesList = new List<Sprite>();
    }
}
