/*
 * Creates breath projectiles that move at speed 3, and two breath attacks built on them. Make
 * installs a default hit that only calls AttackedBy unless a delegate is passed in. IceBreath and
 * PoisonBreath then call SetHit again with handlers that add a status effect after a hit lands.
 */
using UnityEngine;
using LitJson;

public class PrjBreath : Projectile {

    public PrjBreath() {
    }

    public static PrjBreath Make(string _str, Character _own, Character _target, float[] _damage, Projectile.DelegateHit _deleHit = null) {

        PrjBreath bullet = Projectile.Make<PrjBreath>(_str, _own.position, _target.position);
        bullet.damage = _damage;
        bullet.own = _own;
        bullet.target = _target;
        bullet.speed = 3;

        if (_deleHit == null) {
            bullet.SetHit(() => {
                bullet.target.AttackedBy(bullet.own, bullet);
            });
        } else {
            bullet.SetHit(_deleHit);
        }

        return bullet;
    }

    public static void IceBreath(Character _own, Character _target, float[] damage) {
        
        PrjBreath bullet = Make("shine", _own, _target, damage);
        
        // A hit that lands stuns the target with a 30% chance, passing an empty parameter array.
        bullet.SetHit(() => {
            if (bullet.target.AttackedBy(bullet.own, bullet))
                if (Util.Rate(0.3f))
                    StatusEffect.On("Stun", _target, new float[0]);
        });
    }

    public static void PoisonBreath(Character _own, Character _target, float[] damage) {

        PrjBreath bullet = Make("acid", _own, _target, damage);

        bullet.SetHit(() => {
            // The second poison value is a third of the first damage entry, so damage {9, ...}
            // gives {5, 3}.
            if (bullet.target.AttackedBy(bullet.own, bullet))
                StatusEffect.On("Poison", _target, new float[] { 5, damage[0] / 3 });
        });
    }

}
