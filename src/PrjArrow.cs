/*
 * Builds arrow projectiles that fly from the owner's position to the target's position and run a
 * hit delegate when they arrive. Each factory sets the damage, owner and target, then picks the
 * hit behaviour: plain damage, a custom delegate, or damage followed by poison. Poison is applied
 * only when AttackedBy returns true.
 */
using UnityEngine;
using LitJson;

public class PrjArrow : Projectile {
    /// <summary>
    /// Two-entry poison parameters passed to StatusEffect.On; only the Arrow-based factory fills
    /// them.
    /// </summary>
    public float[] Poisondamage;
    public int itemIndex;

    public PrjArrow() {
    }

    public static PrjArrow Make(string _str, Character _own, Character _target, float[] _damage, Projectile.DelegateHit _deleHit = null) {

        PrjArrow bullet = Projectile.Make<PrjArrow>(_str, _own.position, _target.position);
        bullet.damage = _damage;
        bullet.own = _own;
        bullet.target = _target;

        if (_deleHit == null) {
            bullet.SetHit(() => {
                bullet.target.AttackedBy(bullet.own, bullet);
            });
        } else {
            bullet.SetHit(_deleHit);
        }

        return bullet;
    }

    public static PrjArrow PoisonArrow(string _str, Character _own, Character _target, float[] _damage) {
        PrjArrow bullet = Projectile.Make<PrjArrow>(_str, _own.position, _target.position);
        bullet.damage = _damage;
        bullet.own = _own;
        bullet.target = _target;
        bullet.itemIndex -= 3;
        bullet.SetHit(() => {
            // Poison needs a hit that lands and a 35% roll; its second value is a quarter of the
            // damage sum, so damage {6, 10} gives {4, 4}.
            if (bullet.target.AttackedBy(bullet.own, bullet))
              if (Util.Rate(0.35f))
                  StatusEffect.On("Poison", bullet.target, new float[] { 4, (_damage[0] + _damage[1]) / 4 });
        });

        return bullet;
    }

    public static PrjArrow Make(string _str, Character _own, Character _target, Arrow arrow) {
        PrjArrow bullet = Projectile.Make<PrjArrow>(_str, _own.position, _target.position);
        bullet.damage = arrow.damage;
        bullet.own = _own;
        bullet.target = _target;
        bullet.itemIndex = arrow.index;

        // Both poison entries take the arrow's Poison value, so a value of 2 gives {2, 2}; a value
        // of 0 or less leaves Poisondamage null and uses the plain hit.
        if(arrow.getValueID("Poison") > 0) {
            bullet.Poisondamage = new float[2];
            bullet.Poisondamage[1] = bullet.Poisondamage[0] = arrow.getValueID("Poison");
            bullet.itemIndex -= 3;
            bullet.SetHit(() => {
                if (bullet.target.AttackedBy(bullet.own, bullet))
                    StatusEffect.On("Poison", bullet.target, bullet.Poisondamage);
            });
        } else {
            bullet.SetHit(() => {
                bullet.target.AttackedBy(bullet.own, bullet);
            });
        }
        return bullet;
    }

}
