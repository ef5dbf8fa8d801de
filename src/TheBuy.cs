/*
 * Shop window where each purchase costs 20 diamonds. Each buy method checks the diamond count on
 * tangxianjb, plays the sound on the Data object and changes the value in memory. It then writes
 * the new values to the Date.db database under persistentDataPath and closes the connection. With
 * too few diamonds it spawns the NoGod prefab under thehere instead. OpenBuy shows the same gold
 * reward that buyTanxian grants, and closeBuy hides the window.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
public class TheBuy : MonoBehaviour {
	
	public GameObject BuyWindow;
	
	public GameObject tangxianjb;
	
	public GameObject gongchengjb;
	
	public GameObject NoGod;
	
	public Transform thehere;
	
	public GameObject xinxin;
	
	public GameObject boss;
	
	public GameObject  bossJbText;
	
	void Start () {
		
		
	}

	void Update () {
		
		
	}

	public void buyTanxian(){
		if(tangxianjb.GetComponent<Date>().Diamond>=20){
			
		
		// The database connection is opened only after the purchase is known to be affordable and
		// is closed at the end of this branch, so the shortage path touches no file.
		string filepath = Application.persistentDataPath + "/Date.db";
		DBHelper DB = new DBHelper("URI=file:" + filepath);
			
			AudioSource au = GameObject.Find("Data").GetComponent<AudioSource>();
		au.PlayOneShot(au.clip);
			
			// From NumberI 10 upward the reward scales with NumberI, so NumberI 12 gives 2400
			// gold. Anything below 10 gives a flat 2000, and NumberI 10 also yields 2000.
			if(boss.GetComponent<Boss>().NumberI>=10){
				tangxianjb.GetComponent<Date>().God=tangxianjb.GetComponent<Date>().God+boss.GetComponent<Boss>().NumberI*200;
			}else{
				
				tangxianjb.GetComponent<Date>().God=tangxianjb.GetComponent<Date>().God+2000;
			
			}
			tangxianjb.GetComponent<Date>().Diamond=tangxianjb.GetComponent<Date>().Diamond-20;
			string[] god=new string[1]{"0"};
		 // The values written are read back from the object named Data, not from tangxianjb.
		 god[0]=GameObject.Find("Data").GetComponent<Date>().God.ToString();
		 DB.UpdateInto("TanXian",new string[1]{"God"},god,"find","1");
			
		string[] diamond=new string[1]{"0"};
		 diamond[0]=GameObject.Find("Data").GetComponent<Date>().Diamond.ToString();
		 DB.UpdateInto("TanXian",new string[1]{"Diamond"},diamond,"find","1");
		 DB.CloseSqlConnection ();
		}else{
			
			GameObject nogod=Instantiate(NoGod,thehere.position,Quaternion.identity);
			nogod.transform.parent = thehere.transform;
			
		}
	}
	
		public void buyGongcheng(){
		if(tangxianjb.GetComponent<Date>().Diamond>=20){
			
		
		string filepath = Application.persistentDataPath + "/Date.db";
		DBHelper DB = new DBHelper("URI=file:" + filepath);
		
			AudioSource au = GameObject.Find("Data").GetComponent<AudioSource>();
		au.PlayOneShot(au.clip);
			
			// Adds 1000 to the CbGod counter on gongchengjb; the GcGod value that gets saved is
			// read from the object named CbGOD.
			gongchengjb.GetComponent<God>().CbGod=gongchengjb.GetComponent<God>().CbGod+1000;
			tangxianjb.GetComponent<Date>().Diamond=tangxianjb.GetComponent<Date>().Diamond-20;
			string[] diamond=new string[1]{"0"};
		 diamond[0]=GameObject.Find("Data").GetComponent<Date>().Diamond.ToString();
		
		 DB.UpdateInto("TanXian",new string[1]{"Diamond"},diamond,"find","1");
			
		string[] gcGod=new string[1]{"0"};
		
		 gcGod[0]=GameObject.Find("CbGOD").GetComponent<God>().CbGod.ToString();
		
		 DB.UpdateInto("GC",new string[1]{"GcGod"},gcGod,"find","1");
		 DB.CloseSqlConnection ();
		}else{
			
			GameObject nogod=Instantiate(NoGod,thehere.position,Quaternion.identity);
			nogod.transform.parent = thehere.transform;
			
		}
	}
	
	
	
public void buyXinxin(){
		// Stars are capped at 3. With 20 diamonds and xx below 3, one star is bought. With enough
		// diamonds but xx already at 3, neither branch runs and nothing happens, not even the
		// shortage prefab.
		if(tangxianjb.GetComponent<Date>().Diamond>=20 && xinxin.GetComponent<xingxing>().xx<3){
			
		
		string filepath = Application.persistentDataPath + "/Date.db";
		DBHelper DB = new DBHelper("URI=file:" + filepath);
		
			AudioSource au = GameObject.Find("Data").GetComponent<AudioSource>();
		au.PlayOneShot(au.clip);
			
			xinxin.GetComponent<xingxing>().xx=xinxin.GetComponent<xingxing>().xx+1;
			tangxianjb.GetComponent<Date>().Diamond=tangxianjb.GetComponent<Date>().Diamond-20;
			string[] diamond=new string[1]{"0"};
		 diamond[0]=GameObject.Find("Data").GetComponent<Date>().Diamond.ToString();
		
		 DB.UpdateInto("TanXian",new string[1]{"Diamond"},diamond,"find","1");
			
		string[] stars=new string[1]{"0"};
		
		 stars[0]=xinxin.gameObject.GetComponent<xingxing>().xx.ToString();
		
		 DB.UpdateInto("TanXian",new string[1]{"BossXX"},stars,"find","1");
		 DB.CloseSqlConnection ();
		}else if(tangxianjb.GetComponent<Date>().Diamond<20){
			
			GameObject nogod=Instantiate(NoGod,thehere.position,Quaternion.identity);
			nogod.transform.parent = thehere.transform;
			
		}
	}
	
	
	
	
	
	
	
	public void closeBuy(){
		
		AudioSource au = GameObject.Find("ButtonAudion").gameObject.GetComponent<AudioSource>();
		au.PlayOneShot(au.clip);
		
		BuyWindow.SetActive(false);
	}
	
	
public void OpenBuy(){
		AudioSource au = GameObject.Find("ButtonAudion").gameObject.GetComponent<AudioSource>();
		au.PlayOneShot(au.clip);
		
		// Uses the same formula as buyTanxian, so the label matches the gold granted; for example,
		// NumberI 15 shows +3000.
		if(boss.GetComponent<Boss>().NumberI>=10){
				bossJbText.GetComponent<Text>().text="+"+(boss.GetComponent<Boss>().NumberI*200).ToString();
			}else{
				
				bossJbText.GetComponent<Text>().text="+2000";
			
			}
		
		BuyWindow.SetActive(true);
	}
	
}
