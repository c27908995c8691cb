/*
 * Lets the player dress a character by swapping sprites on SpriteRenderers with sprites from
 * Resources folders. The show_ methods switch which panels are active and then hook every child
 * button of a named panel, and each click loads the sprite named after the clicked button. Most
 * part categories keep two renderers, a da_ one and a xiao_ one, and every change sets the same
 * sprite on both. shuiji picks random sprites for every category and then plays a particle effect
 * that removes itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class nangamecenter : MonoBehaviour {

	/// <summary>
	/// The da_ and xiao_ renderers are set as pairs: every handler and shuiji give both members of
	/// a pair the same sprite.
	/// </summary>
	public GameObject xiao_yanjing;
	public GameObject xiao_meimao;
	public GameObject xiao_toufa;
	public GameObject xiao_zui;
	public GameObject da_yanjing;
	public GameObject da_meimao;
	public GameObject da_toufa;
	public GameObject da_zui;
	/// <summary>
	/// These panels are switched by the show_ methods and switched back by xiao_fanhui and
	/// xuanhaole.
	/// </summary>
	public GameObject xiao_ui;
	public GameObject da_ui;
	public GameObject lan;
	public GameObject lan_yifu;
	public GameObject lan_xie;
	public GameObject ren_xiao;
	public GameObject ren_da;
	public GameObject lan_toufa;
	public GameObject lan_yanjing;
	public GameObject lan_meimao;
	public GameObject lan_zui;
	/// <summary>
	/// Prefab that texiaolizi creates and destroys after three seconds.
	/// </summary>
	public GameObject texiao;
	// Use this for initialization
	void Start () {
		
	}
	/// <summary>
	/// Only direct children of the panel are hooked, and each needs a Button component or
	/// AddListener fails on a null reference.
	/// </summary>
	void addyan(){
		GameObject panel = GameObject.Find("nan_an_yanjing");
		foreach (Transform item in panel.transform) {
			print(item.name);
			GameObject bton = item.gameObject;
			Button button = bton.GetComponent<Button>();
			// foreach gives bton a fresh variable on each pass, so each lambda passes its own
			// button to the handler.
			button.onClick.AddListener(() => onclick_yanjing(bton));
		}
	}
	void addmeimao(){
		GameObject panel = GameObject.Find("nan_an_meimao");
		foreach (Transform item in panel.transform) {
			print(item.name);
			GameObject bton = item.gameObject;
			Button button = bton.GetComponent<Button>();
			button.onClick.AddListener(() => onclick_meimao(bton));
		}
	}
	void addtoufa(){
		GameObject panel = GameObject.Find("nan_an_toufa");
		foreach (Transform item in panel.transform) {
			print(item.name);
			GameObject bton = item.gameObject;
			Button button = bton.GetComponent<Button>();
			button.onClick.AddListener(() => onclick_toufa(bton));
		}
	}
	void addzui(){
		GameObject panel = GameObject.Find("nan_an_zui");
		foreach (Transform item in panel.transform) {
			print(item.name);
			GameObject bton = item.gameObject;
			Button button = bton.GetComponent<Button>();
			button.onClick.AddListener(() => onclick_zui(bton));
		}
	}

	void addyifu(){
		GameObject panel = GameObject.Find("nan_an_yifu");
		foreach (Transform item in panel.transform) {
			print(item.name);
			GameObject bton = item.gameObject;
			Button button = bton.GetComponent<Button>();
			button.onClick.AddListener(() => onclick_yifu(bton));
		}
	}

	void addxie(){
		GameObject panel = GameObject.Find("nan_an_xie");
		foreach (Transform item in panel.transform) {
			print(item.name);
			GameObject bton = item.gameObject;
			Button button = bton.GetComponent<Button>();
			button.onClick.AddListener(() => onclick_xie(bton));
		}
	}
	/// <summary>
	/// The sprite name comes from the clicked button's name. A button named yanjing_12 loads
	/// nan_eye_xiao/yanjing_12 into both renderers, and a name with no matching asset makes
	/// Resources.Load return null.
	/// </summary>
	void onclick_yanjing(GameObject go){
		SpriteRenderer da = da_yanjing.GetComponent<SpriteRenderer>();
		SpriteRenderer xiao = xiao_yanjing.GetComponent<SpriteRenderer>();
		da.sprite = Resources.Load<Sprite>("nan_eye_xiao/"+go.name);
		xiao.sprite = Resources.Load<Sprite>("nan_eye_xiao/"+go.name);

	}
	void onclick_meimao(GameObject go){
		SpriteRenderer da = da_meimao.GetComponent<SpriteRenderer>();
		SpriteRenderer xiao = xiao_meimao.GetComponent<SpriteRenderer>();
		da.sprite = Resources.Load<Sprite>("nan_meimao/"+go.name);
		xiao.sprite = Resources.Load<Sprite>("nan_meimao/"+go.name);
	}
	void onclick_toufa(GameObject go){
		SpriteRenderer da = da_toufa.GetComponent<SpriteRenderer>();
		SpriteRenderer xiao = xiao_toufa.GetComponent<SpriteRenderer>();
		da.sprite = Resources.Load<Sprite>("nan_hair_big/"+go.name);
		xiao.sprite = Resources.Load<Sprite>("nan_hair_big/"+go.name);
	}
	void onclick_zui(GameObject go){
		SpriteRenderer da = da_zui.GetComponent<SpriteRenderer>();
		SpriteRenderer xiao = xiao_zui.GetComponent<SpriteRenderer>();
		da.sprite = Resources.Load<Sprite>("nan_mouth/"+go.name);
		xiao.sprite = Resources.Load<Sprite>("nan_mouth/"+go.name);
	}
	/// <summary>
	/// Both renderers are looked up by name on each click, and the button name must exist in both
	/// nan_yifu and nan_yifu_gai for both layers to change.
	/// </summary>
	void onclick_yifu(GameObject go){
		GameObject  yifu = GameObject.Find("nan_yifu");
		GameObject  yifuxia = GameObject.Find("nan_yifu_gai");
		SpriteRenderer yifu_s = yifu.GetComponent<SpriteRenderer>();
		SpriteRenderer yifu_x = yifuxia.GetComponent<SpriteRenderer>();
		yifu_s.sprite = Resources.Load<Sprite>("nan_yifu/"+go.name);
		yifu_x.sprite = Resources.Load<Sprite>("nan_yifu_gai/"+go.name);
	}
	void onclick_xie(GameObject go){
		GameObject  xie = GameObject.Find("nan_xie");
		SpriteRenderer xie_s = xie.GetComponent<SpriteRenderer>();
		xie_s.sprite = Resources.Load<Sprite>("nan_xie/"+go.name);

	}
	/// <summary>
	/// The panels are activated before addyifu runs because GameObject.Find only returns active
	/// objects.
	/// </summary>
	public void show_yifu(){
		xiao_ui.SetActive(false);
		lan.SetActive(true);
		lan_yifu.SetActive(true);
		addyifu();
	}
	public void show_xie(){
		xiao_ui.SetActive(false);
		lan.SetActive(true);
		lan_xie.SetActive(true);
		addxie();
	}
	public void show_zhaoxing(){
		xiao_ui.SetActive(false);
		da_ui.SetActive(true);
		ren_da.SetActive(true);
		ren_xiao.SetActive(false);
		addtoufa();

	}
	/// <summary>
	/// show_toufa, show_meimao, show_yanjing and show_zui each leave exactly one of the four lan_
	/// panels active.
	/// </summary>
	public void show_toufa(){
		lan_toufa.SetActive(true);
		lan_meimao.SetActive(false);
		lan_yanjing.SetActive(false);
		lan_zui.SetActive(false);
		addtoufa();
	}
	public void show_meimao(){
		lan_toufa.SetActive(false);
		lan_meimao.SetActive(true);
		lan_yanjing.SetActive(false);
		lan_zui.SetActive(false);
		addmeimao();
	}
	public void show_yanjing(){
		lan_toufa.SetActive(false);
		lan_meimao.SetActive(false);
		lan_yanjing.SetActive(true);
		lan_zui.SetActive(false);
		addyan();
	}
	public void show_zui(){
		lan_toufa.SetActive(false);
		lan_meimao.SetActive(false);
		lan_yanjing.SetActive(false);
		lan_zui.SetActive(true);
		addzui();
	}
	/// <summary>
	/// Undoes show_yifu and show_xie by turning the xiao_ui panel back on and hiding both lists.
	/// </summary>
	public void xiao_fanhui(){
		xiao_ui.SetActive(true);
		lan.SetActive(false);
		lan_yifu.SetActive(false);
		lan_xie.SetActive(false);
	}
	/// <summary>
	/// Undoes show_zhaoxing by turning the panels and figures back to their earlier state.
	/// </summary>
	public void xuanhaole(){
		xiao_ui.SetActive(true);
		da_ui.SetActive(false);
		ren_da.SetActive(false);
		ren_xiao.SetActive(true);
	}
	/// <summary>
	/// Uses the same renderers as onclick_yifu and onclick_xie, but loads each folder path with no
	/// sprite name after the slash.
	/// </summary>
	public void shanchu(){
		GameObject  yifu = GameObject.Find("nan_yifu");
		GameObject  yifuxia = GameObject.Find("nan_yifu_gai");
		SpriteRenderer yifu_s = yifu.GetComponent<SpriteRenderer>();
		SpriteRenderer yifu_x = yifuxia.GetComponent<SpriteRenderer>();
		yifu_s.sprite = Resources.Load<Sprite>("nan_yifu/");
		yifu_x.sprite = Resources.Load<Sprite>("nan_yifu_gai/");
		GameObject  xie = GameObject.Find("nan_xie");
		SpriteRenderer xie_s = xie.GetComponent<SpriteRenderer>();
		xie_s.sprite = Resources.Load<Sprite>("nan_xie/");
	}
	public void shuiji(){
		// The int version of Random.Range excludes its upper bound, so this gives 10 to 99. A roll
		// of 42 loads nan_yifu/yifu_042, and both layers get the same number.
		int yifu = Random.Range(10, 100);
		GameObject  yifu_o = GameObject.Find("nan_yifu");
		GameObject  yifuxia = GameObject.Find("nan_yifu_gai");
		SpriteRenderer yifu_s = yifu_o.GetComponent<SpriteRenderer>();
		SpriteRenderer yifu_x = yifuxia.GetComponent<SpriteRenderer>();

		yifu_s.sprite = Resources.Load<Sprite>("nan_yifu/yifu_0"+yifu);
		yifu_x.sprite = Resources.Load<Sprite>("nan_yifu_gai/yifu_0"+yifu);

		// Gives 10 to 61. The name has no zero before the number, so a roll of 15 loads
		// nan_xie/xie_15.
		int xie = Random.Range(10, 62);
		GameObject  xie_o = GameObject.Find("nan_xie");
		SpriteRenderer xie_s = xie_o.GetComponent<SpriteRenderer>();
		xie_s.sprite = Resources.Load<Sprite>("nan_xie/xie_"+xie);

		// One roll of 10 to 109 is used for both renderers, so they always match.
		int toufa = Random.Range(10, 110);
		SpriteRenderer toufa_s = da_toufa.GetComponent<SpriteRenderer>();
		toufa_s.sprite = Resources.Load<Sprite>("nan_hair_big/toufa_"+toufa);

		SpriteRenderer toufa_s1 = xiao_toufa.GetComponent<SpriteRenderer>();
		toufa_s1.sprite = Resources.Load<Sprite>("nan_hair_big/toufa_"+toufa);

		int yanjing = Random.Range(10, 20);
		SpriteRenderer yanjing_s = da_yanjing.GetComponent<SpriteRenderer>();
		yanjing_s.sprite = Resources.Load<Sprite>("nan_eye_xiao/yanjing_"+yanjing);

		SpriteRenderer yanjing_s1 = xiao_yanjing.GetComponent<SpriteRenderer>();
		yanjing_s1.sprite = Resources.Load<Sprite>("nan_eye_xiao/yanjing_"+yanjing);

		int meimao = Random.Range(10, 27);
		SpriteRenderer meimao_s = xiao_meimao.GetComponent<SpriteRenderer>();
		meimao_s.sprite = Resources.Load<Sprite>("nan_meimao/meimao_"+meimao);

		SpriteRenderer meimao_s1 = da_meimao.GetComponent<SpriteRenderer>();
		meimao_s1.sprite = Resources.Load<Sprite>("nan_meimao/meimao_"+meimao);

		// The effect starts only after all the sprites have been set.
		StartCoroutine(texiaolizi());
	}
	/// <summary>
	/// Waits one physics step, then spawns the effect at this object's x and y. Turning the Vector2
	/// into a position sets z to 0. The effect is destroyed after three seconds of scaled time.
	/// </summary>
	IEnumerator texiaolizi(){
		yield return new WaitForFixedUpdate();
		GameObject lizi = Instantiate(texiao, new Vector2(transform.position.x,transform.position.y),transform.rotation);
		yield return new WaitForSeconds(3.0f);
		Destroy(lizi);
	}
}
