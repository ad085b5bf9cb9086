/*
 * Turns on every object listed in _env when this component awakes.
 */
using UnityEngine;

public class Env_Active : MonoBehaviour
{
    [SerializeField] GameObject[] _env;

    void Awake()
    {
        for(int i = 0; i < _env.Length; i++) {
            _env[i].SetActive(true);
        }
    }
}
