/*
 * Loads the collision, death and coin-pickup effect prefabs from Resources in Start and shares
 * them through the static instance set in Awake. Loading replaces any Inspector values, so the
 * fields hold Inspector values only until Start has run.
 */
using UnityEngine;

public class ParticleManager : MonoBehaviour
{
    public static ParticleManager instance;
    public GameObject  CurrentSceneBoomParticle;//当前关卡爆炸特效-死亡特效
	public GameObject  piguboom;//猪头爆炸特效1
	public GameObject  piguboom1;//猪头爆炸特效2

    public GameObject jinbishanshansmall;
    public GameObject jinbishanshanIn;
    public GameObject jinbishanshanBig;

    void Awake () {
        instance = this;
    }
	
	void Start () {
		// Paths are relative to a Resources folder; an asset that is not found loads as null.
		CurrentSceneBoomParticle = (GameObject)Resources.Load("CollisionParticle/boom");
		piguboom = (GameObject)Resources.Load("CollisionParticle/piguboom");
		piguboom1 = (GameObject)Resources.Load("CollisionParticle/piguboom1");

        jinbishanshansmall= (GameObject)Resources.Load("shanshan/prafab/EatGoldCoin_00");
        jinbishanshanIn = (GameObject)Resources.Load("shanshan/prafab/EatGoldCoin_01");
        jinbishanshanBig = (GameObject)Resources.Load("shanshan/prafab/EatGoldCoin_02");
    }

    private void Update()
    {
        

    }
}
