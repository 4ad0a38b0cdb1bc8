/*
 * Serializable item with an id, a secret and three position strings for banner, splash and inter
 * slots.
 */
using System;
[Serializable]
public class AdnInfo : ItemBase{
    public string adn_id;
    public string adn_secret;
    public string banner_pos;
    public string splash_pos;
    public string inter_pos;
}
