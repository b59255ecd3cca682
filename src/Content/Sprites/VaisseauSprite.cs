/*
 * Holds no state; its only member is an empty constructor.
 */
namespace Galnelor.Sim.ES.PRITENO.GARLEREL.Content.Sprites
{
    class VaisseauSprite
    {
       public VaisseauSprite()
        {

        }
    }
}
