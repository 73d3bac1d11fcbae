/*
 * Sets up the player by reading saved upgrade digits and experience to derive combat stats, then
 * runs two endless coroutines: one fires projectiles at a fixed interval, the other regenerates
 * health and energy each second. stan holds current health and energy at 0 and 1 and their maxima
 * at 2 and 3, and Stan redraws the bars and spell icons from it. Czar spends energy to launch one
 * of three spell coroutines plus a cooldown countdown. Zaatakowano filters damage through the
 * immortality and shield flags and ends the game at zero health.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Gracz : MonoBehaviour //Player
{
public float[] czas; //time
public float obrazenia; //damage
public float[] koszt; //cost
public float predkoscAtaku; //attack speed
public float[] stan; //state
public GameObject pocisk; //projectile
public GameObject rakieta; //missile
public Text[] tekst; //text
public Image[] stanI; //stateImage
public Text[] stanT; //stateText
public Image[] zaklecia; //spells
[HideInInspector] public bool[] zaklecie=new bool[3]; //spell
private int iloscKul; //bullets number
private int iloscRakiet; //missiles number
[HideInInspector] public float lifesteal; //lifesteal
private bool przyspieszenie; //quickness
private float[] regeneracja=new float[2]; //heal
private bool reset; //reset
private bool tarcza; //shield
private bool niesmiertelnosc; //immortal
private int shotgun; //shotgun
private int shotgunCzas; //shotgunTime
private bool ult;
private Transform miejsce; //place
private float eksplozja=1; //explosion
private bool spr; //check
private bool spr2; //check2

public void Start()
{
// Only one control component is kept: keyboard in the editor, touch in builds.
if(!Application.isEditor)
Destroy(GetComponent<SterowanieKlawiatura>());

else
Destroy(GetComponent<SterowanieDotyk>());

miejsce=transform.Find("MiejsceStrzalu");

// Each character is one upgrade level digit, and slots up to index 27 are read, so the string must
// hold at least 28 digits.
string stringUlepszenia = PlayerPrefs.GetString("Ulepszenia");

int[] ulepszenia = new int[stringUlepszenia.Length];

int i;
for(i = 0 ; i < stringUlepszenia.Length ; i++)
ulepszenia[i]=int.Parse(stringUlepszenia.Substring(i, 1));

obrazenia+=(ulepszenia[2]+ulepszenia[8]+ulepszenia[27])*10;

i=ulepszenia[3]+ulepszenia[12]+ulepszenia[25];

// Each attack-speed level multiplies the shot interval by 0.85, so two levels give 0.7225 of the
// base.
for(;i>0;i--)
predkoscAtaku*=0.85f;

// Per-second regeneration: health gets 3 plus 2 per level, energy gets 2 plus 3 per level.
regeneracja[0]=(ulepszenia[6]+ulepszenia[22])*2+3;
regeneracja[1]=(ulepszenia[9]+ulepszenia[21])*3+2;
lifesteal=(ulepszenia[7]+ulepszenia[23])*0.06f;
iloscKul=2+ulepszenia[17];
eksplozja+=ulepszenia[4]*0.4f;
// Each level of this upgrade cuts the missile cooldown by 40%, so level 1 leaves 0.6 of it.
czas[0]*=(1-ulepszenia[20]*0.4f);

if(ulepszenia[19]==1)
niesmiertelnosc=true;

stan[0]+=(ulepszenia[0]+ulepszenia[14]+ulepszenia[24])*100;
stan[2]=stan[0];

stan[1]+=(ulepszenia[1]+ulepszenia[13]+ulepszenia[26])*150;
stan[3]=stan[1];

if(ulepszenia[18]==1)
przyspieszenie=true;

if(ulepszenia[11]==1)
reset=true;

if(ulepszenia[15]==1)
tarcza=true;

shotgunCzas=4+ulepszenia[5];

iloscRakiet=1+ulepszenia[16];

if(ulepszenia[10]==1)
ult=true;

// Experience becomes a level, where leaving level n costs 200*n+1800. For example, 4300 points
// minus 2000 leaves 2300 at level 2, minus 2200 leaves 100 at level 3, and 100 is below 2400.
// Levels above 14 add 2 damage each.
float ile = PlayerPrefs.GetInt("Pd");

int poziom = 1;
float potrzeba = 200 * poziom + 1800;

while(ile >= potrzeba)
{
ile -= potrzeba;
poziom++;
potrzeba = 200 * poziom + 1800;
}

poziom-=14;

if(poziom>0)
obrazenia+=poziom*2;

StartCoroutine(Atak());
StartCoroutine(Regeneracja());
}

public void OnTriggerEnter2D(Collider2D other)
{
// Touching an enemy kills it and deals 50 damage to the player under the normal hit rules.
if(other.tag=="Wrog")
{
other.GetComponent<Dane>().Smierc();
Zaatakowano(50);
}
}

public void Czar(int i) //Spell
{
// A visible countdown text means the spell is still cooling down.
if(!tekst[i].enabled && stan[1]>=koszt[i])
{
stan[1]-=koszt[i];

Stan();

if(i==0) //missiles
StartCoroutine(Rakiet());

if(i==1) //ShotGun
StartCoroutine(ShotGun());

if(i==2) //atom
StartCoroutine(Atomowka());

// Quickness and shield fire on any spell cast, but only while their coroutines have re-armed them.
if(przyspieszenie) //quickness
StartCoroutine(Przyspieszenie());

if(tarcza) //shield
StartCoroutine(Tarcza());

// Started by name so that Reset can stop it by name.
StartCoroutine("Czas",i);
}
}

public IEnumerator Rakiet() //missiles
{
for(int i = 0 ; i < iloscRakiet ; i++)
{
// Finds the nearest enemy at or above the player within 1000 units. cel stays null if there is
// none.
int odleglosc = 1000;
Transform najblizszy = null;
Vector3 pozycja = transform.position;

foreach (GameObject obiekt in GameObject.FindGameObjectsWithTag("Wrog"))
{
		if(obiekt.transform.position.y >= pozycja.y)
		{   			
			float dystans = Vector2.Distance(obiekt.transform.position, pozycja);

           		if(dystans < odleglosc)
           		{
           			odleglosc = (int)dystans;
               		najblizszy = obiekt.transform;
               		}
           }
}

transform.GetChild(0).GetComponent<AudioSource>().Play();
GameObject nowaRakieta=(GameObject)Instantiate(rakieta,transform.position,Quaternion.identity);
nowaRakieta.GetComponent<Rakieta>().cel=najblizszy;
// Each later missile is weaker: 3x, then 1.5x, then 0x damage for the third.
nowaRakieta.GetComponent<Rakieta>().obrazenia=obrazenia*3-i*1.5f*obrazenia;
nowaRakieta.GetComponent<Rakieta>().eksplozja=eksplozja;

if(iloscRakiet>1)
yield return new WaitForSeconds(1);
}
}

public IEnumerator ShotGun() //shotgun
{
// Damage drops to 80% for the spread; 0.8*1.25 restores it.
obrazenia*=0.8f;
shotgun=iloscKul;
yield return new WaitForSeconds(shotgunCzas);
shotgun=0;
obrazenia*=1.25f;
}

public IEnumerator Atomowka() //atomic bomb
{
Transform obiekt = ((GameObject)Instantiate(rakieta,transform.position-new Vector3(0,5,2),Quaternion.identity)).transform;
Destroy(obiekt.GetComponent<Rakieta>());
obiekt.transform.localScale=new Vector3(1,1,1);

while(obiekt)
{
if(!Panel.blokada)
obiekt.position+=obiekt.up*0.25f;

yield return new WaitForEndOfFrame();
}

Image nakladka = GameObject.Find("Canvas/Interfejs/Maska").GetComponent<Image>();

nakladka.enabled=true;

transform.GetChild(1).GetComponent<AudioSource>().Play();

yield return new WaitForSeconds(0.4f);

GameObject[] wrogowie = GameObject.FindGameObjectsWithTag("Wrog");

for(int i = 0 ; i < wrogowie.Length ; i++)
{
float dmg = obrazenia*8;

// With ult, the hit also adds 10% of the enemy's zdrowie.
if(ult)
dmg+=wrogowie[i].GetComponent<Dane>().zdrowie*0.1f;

wrogowie[i].GetComponent<Dane>().Zaatakowano(dmg);
}

// Fades the overlay by 0.005 alpha per frame, about 200 frames.
for(float j = 1 ; j > 0 ; j-=0.005f)
{
Color kolor = nakladka.color;
kolor.a=j;
nakladka.color=kolor;
yield return new WaitForEndOfFrame();
}

nakladka.enabled=false;
}

public IEnumerator Czas(int id) //time
{
tekst[id].enabled=true;

for(float i = czas[id] ; i > 0 ; i-=0.1f)
{
tekst[id].text=Mathf.Round(i*10)/10 + "";
yield return new WaitForSeconds(0.1f);
}

tekst[id].enabled=false;
}

public IEnumerator Atak() //attack
{
while(true)
{
yield return new WaitForSeconds(predkoscAtaku);
GetComponent<AudioSource>().Play();
// Fires 2*shotgun+1 projectiles 10 degrees apart, or one straight shot when shotgun is 0.
for(int i = -shotgun ; i <= shotgun ; i++)
{
GameObject obiekt = (GameObject)Instantiate(pocisk,miejsce.position,Quaternion.Euler(0,0,i*10));
obiekt.GetComponent<Ruch>().obrazenia=obrazenia;
obiekt.GetComponent<Ruch>().gracz=this;
}
}
}

public IEnumerator Regeneracja() //heal
{
while(true)
{
for(int i = 0 ; i < 2 ; i++)
{
// Each current value is clamped to its maximum at i+2.
stan[i]+=regeneracja[i];

if(stan[i]>stan[i+2])
stan[i]=stan[i+2];
}

Stan();

yield return new WaitForSeconds(1);
}
}

public void Stan() //State
{
int i;
for(i = 0 ; i < 2 ; i++)
{
// Bars are 350 wide at full. The offset keeps the left edge fixed: at half, the width is 175 and x
// is -180-87.5 = -267.5 for bar 0.
float bar = stan[i]/stan[i+2]*350;
Vector2 size = stanI[i].rectTransform.sizeDelta;
size.x=bar;
stanI[i].rectTransform.sizeDelta=size;
float offsetPos = -180 + (i * 360) - (350 - bar) / 2 ;
Vector3 mask = stanI[i].rectTransform.localPosition;
mask.x=offsetPos;
stanI[i].rectTransform.localPosition=mask;
stanT[i].text=Mathf.Round(stan[i])+"/"+stan[i+2];
}

for(i=0;i<3;i++)
if(zaklecie[i])
{
if(stan[1]>=koszt[i])
{
if(zaklecia[i].color.g!=255)
{
Color kolor = zaklecia[i].color;
kolor.r=255;
kolor.g=255;
kolor.b=255;
zaklecia[i].color=kolor;
}
}

else
{
if(zaklecia[i].color.r!=0)
{
Color kolor = zaklecia[i].color;
kolor.r=0;
kolor.g=150;
kolor.b=255;
zaklecia[i].color=kolor;
}
}
}
}

public bool Zaatakowano(float dmg) //Hit
{
// StartCoroutine runs Niesmiertelnosc up to its first wait, so spr is already set and this
// triggering hit is also cancelled.
if(niesmiertelnosc && stan[0]-dmg<=stan[2]/10)
StartCoroutine(Niesmiertelnosc());

if(spr)
dmg=0;

else
{

// The shield drains energy first, and any excess passes to health. For example, 30 energy against
// 50 damage leaves -20, so dmg becomes 20 and energy is clamped to 0.
if(spr2)
{
stan[1]-=dmg;
dmg=0;

if(stan[1]<0)
{
dmg-=stan[1];
stan[1]=Mathf.Clamp(stan[1],0,stan[3]);
}
}

stan[0]-=dmg;

if(stan[0]<=0)
{
stan[0]=0;
GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Panel>().Koniec(false);
return true;
}

else
{
Stan();
return false;
}
}

return false;
}

public IEnumerator Niesmiertelnosc() //immortal
{
// 5 seconds of invulnerability, then 60 seconds before it can trigger again.
niesmiertelnosc=false;
spr=true;
yield return new WaitForSeconds(5);
spr=false;
yield return new WaitForSeconds(60);
niesmiertelnosc=true;
}

public IEnumerator Przyspieszenie() //Quiqness
{
przyspieszenie=false;
obrazenia*=1.5f;
yield return new WaitForSeconds(4);
przyspieszenie=true;
// Multiplying by 10 and dividing by 15 undoes the 1.5x boost.
obrazenia*=10;
obrazenia/=15;
}

public void Reset()
{
if(!reset)
return;

// Only with the reset upgrade: hides every countdown and stops all running Czas coroutines by
// name.
for(int i = 0 ; i < 3 ; i++)
{
tekst[i].enabled=false;
StopCoroutine("Czas");
}
}

public IEnumerator Tarcza() //Shield
{
tarcza=false;
// While spr2 is set, Zaatakowano routes damage into energy.
spr2=true;
yield return new WaitForSeconds(3);
spr2=false;
tarcza=true;
}
}
