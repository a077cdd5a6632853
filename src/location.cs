/*
 * Names eight locations; with no explicit values they number from zero in declaration order, so
 * Library is zero.
 */
using Microsoft.Xna.Framework;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Dont_Be_Nervous_Talking_To_Girls
{
    enum location
    {
        Library,
        Coffee,
        Park,
        Amusement,
        Pub,
        Concert,
        Office,
        Airport
    }
}
