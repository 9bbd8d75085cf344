/*
 * Creates magic projectiles that move at speed 3, plus spells whose hit handlers depend on what
 * the target is. Make supplies a default damage hit, while HolyBolt, WeddingBolt and PoisonArrow
 * pass in or install their own handlers. When the target doesn't match, the player speaks resource
 * string 103 instead of dealing damage.
 */
using UnityEngine;
using LitJson;

public class PrjMagic : Projectile {

    public PrjMagic() {
    }

    public static PrjMagic Make(string _str, Character _own, Character _target, float[] _damage, Projectile.DelegateHit _deleHit = null) {

        PrjMagic bullet = Projectile.Make<PrjMagic>(_str, _own.position, _target.position);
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

    public static void HolyBolt(Character _own, Character _target, float[] damage) {

        PrjMagic bullet = Make("shine", _own, _target, damage);

        bullet.SetHit(() => {
            // Only a Monster with racetype 2 takes damage, and only while the owner still exists;
            // a target that isn't a Monster also has the bullet component destroyed.
            if (_target as Monster) {
                if ((_target as Monster).racetype == 2) {
                    if(_own)
                        _target.AttackedBy(_own, bullet);
                } else {
                    Player.a.Speak(Res.GetString(103));
                }
            } else {
                Destroy(bullet);
                Player.a.Speak(Res.GetString(103));
            }
        });
    }

    public static void WeddingBolt(Character _own, Character _target, float[] damage){
        PrjMagic bullet = Make("shine", _own, _target, damage);
        
        bullet.SetHit(() => {
            // Monster index 31 is set straight to 0 hp, with no AttackedBy call.
            if (_target as Monster && (_target as Monster).index == 31) {
        
                _target.hp = 0;
            } else {
                Player.a.Speak(Res.GetString(103));
            }
        });
        
    }

    public static void PoisonArrow(Character _own, Character _target, float[] data) {
        // Damage is null here, and the hit only applies poison with the given data.
        Make("acid", _own, _target, null, () => {
            StatusEffect.On("Poison", _target, data);
        });
    }

}
