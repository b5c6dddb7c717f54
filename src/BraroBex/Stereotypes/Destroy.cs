/*
 * Defines a serializable stereotype tagged as Destroy at construction, whose display text is
 * always the fixed guillemet label "<<destroy>>".
 */
using System;

namespace BraroBex
{
    namespace BraroBex
    {
        namespace Stereotypes
        {
            [Serializable]
            public class Destroy : Stereotype
            {
                public Destroy(uint id) :
                    base(id)
                {
                    SetStereotypeType(Stereotype.Type.Destroy);
                }

                override public String GetText()
                {
                    return "<<destroy>>";
                }
            }
        }
    }
}
