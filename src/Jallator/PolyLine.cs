/*
 * Declares the enum choices for handle styling and for which paint tool is active.
 */
using UnityEngine;

namespace Jallator
{
    public enum HandleStyles { Connected, Broken}
    public enum PaintTools { None, Add, Insert, Remove}


}
