using System.Collections.Generic;
using UnityEngine;



    /// <summary>
    /// Shared game state. Every field is static, so values live for the whole app session and
    /// across scene loads, whichever instance exists; nothing here resets them.
    /// </summary>
    public class Konstante : MonoBehaviour
    {

        //Level Up Animacija
        public static bool animacijaLevelUpUToku = false;
        public static bool levelUpAktivan = false;
        public static bool positionEditingEnabled = false;

        //Video Rekalme
        public static bool pustenVideoNaKutiju = false;
        public static bool upaliShopIzManikira = false;
        public static bool BioUManikir = false;
        public static bool pustenVideoIzMiniIgrica = false;
        public static bool pustenVideoZaDressUp = false;
        public static bool pustenVideoZaHranu = false;
        public static bool pustenVideoZaDoubleReward = false;
        public static bool pustenVideoZaSkipSleep = false;
        public static bool pustenVideoKutija = false;
        public static bool pustenVideoWheelIcon = false;
        public static bool pustenVideoSpinAgain = false;
        public static bool pustenVideoZaJaja = false;
        public static bool shopIzDressUp = false;
        public static bool shopIzDnevne = false;
        public static bool shopIzKuhinje = false;
        public static bool shopIzKupatila = false;
        public static bool shopIzSpavace = false;
        public static bool omoguciLevelUpPosleTutorijala = false;
        public static bool upaliDnevnenagradeEkran = false;
        public static bool prikaziSpecialDijalogJednomPoSesiji2 = false;
        public static int kojiEkranOtvoritiGameStone = 0;
        public static bool upaliShopIzStikera = false;
        /// <summary>
        /// Stays -1 until something assigns it.
        /// </summary>
        public static int trenutnaVerzijaIgre = -1;

        /// <summary>
        /// Android package ids; the iOS array beside it holds URL schemes ending in "://", not
        /// bundle ids.
        /// </summary>
        public static string[] paketiEksternihIgara = new string[] { "com.mycatemma.virtualpet", "com.myvirtualpetgame.talkingpet" };
        public static string[] paketiEksternihIgaraIOS = new string[] { "taldevoMyEmma://", "taldevoMVP://" };

        //facebook
        public static bool skinuoPodatkeSaFireBase = false;
        /// <summary>
        /// Uses the literal word "empty" rather than null, so checks must compare against this
        /// string.
        /// </summary>
        public static string idPrikazanogPrijatelja = "empty";
        public static List<PodaciSaFirebase> listaSkorova =new List<PodaciSaFirebase>(); 
        /// <summary>
        /// Every field is a string, including likes, dislikes and level, so parse them before
        /// comparing or adding.
        /// </summary>
        public class PodaciSaFirebase
        {
            public string id;
            public string data;
            public string likes;
            public string dislikes;
            public string level;
        }



        //Promenljive za Google+
        public static bool prijavljenNaGoogle = false;
        public static bool imaSaveGame = false;


        /// <summary>
        /// Numbers are explicit. DefaultLocked is an alias of Default (0), so the two cannot be
        /// told apart at runtime, and ToString may print either name.
        /// </summary>
        public enum DayType
        {
            Default = 0,
            Day5 = 1,
            Day10 = 2,
            Day15 = 3,
            Day20 = 4,
            Day25 = 5,
            Day30 = 6,
            Chest1 = 7,
            Chest2 = 8,
            Chest3 = 9,
            ColecctStones = 10,
            InstallGame1 = 11,
            InstallGame2 = 12,
            StickerCollection1 = 13,
            StickerCollection2 = 14,
            StickerCollection3 = 15,
            StickerCollection4 = 16,
            StickerCollection5 = 17,
            WatchVideo = 18,
            Diamonds = 19,
            DefaultLocked = Default,
        }

        //indeksi zvukova interfejsa u KontrolaZvuka.sviZvuci (kao brojevi u Decor*Interfejs)
        public enum ZvukoviInterface
        {
            btn_NextPrev = 0,
            /// <summary>
            /// locked and lockedmalaaa share index 2, and no member uses index 1.
            /// </summary>
            locked = 2,
            lockedmalaaa = 2,
            btn_PrevCostume = 3,
            buy = 8,
        }

        //muzika ekrana za oblacenje (kao ZaustaviJedanZvuk(71) kod Decor*Interfejs)
        public enum zvukovi
        {
            /// <summary>
            /// Both names give the same sound index, 71.
            /// </summary>
            dress_up = 71,
            musicPlay = 71,
        }

        //kategorije kupatila, redom dugmica (kao ClickOnButton(0..4) u DecorKuhinjaInterfejs)
        public enum HotelBathroomElement
        {
            Sinks = 0,
            Bathtub = 1,
            Floors = 2,
            Rugs = 3,
            Walls = 4,
        }


        #region "PROMENLJIVE ZA CHARTBOOST"

        public static string headLineTxt = string.Empty;
        public static string bodyLineTxt = string.Empty;
        public static string clickTxt = string.Empty;
        //Konstante za to koliko puta je prikazan neki dijalog
        public static bool jednomPrikaziLazniLoader = true;
        public static bool bioUTutorijal = false;

        #endregion

        #region ""

        // FACEBOOK ADS TEXT

        public static string adtitleFace = string.Empty, adDescription = string.Empty, adCalltoActionFace = "Install now", adAdChoiceUrl = string.Empty;

        #endregion



        #region ""

            /// <summary>
            /// Values are explicit, so reordering the members does not change their numbers.
            /// </summary>
            public enum TipStora
            {
                GooglePlay = 0,
                Amazon = 1,
                Samsung = 2,
                iOS = 3,
                Windows = 4,
                GooglePlayPro = 5,
                iOSPRO = 6
            }

        public static TipStora tipStora = TipStora.GooglePlay;

        #endregion

        #region "PROMENLJIVE ZA INTERNET I EKRAN" 


        public static bool ImaNet = true;


        #endregion

        //PROMENLJIVE ZA MODEL ZUBA
        public static Vector3 pozModelaPranjeZuba = new Vector3(100f,-12.6f,21.15f);
        public static Vector3 velModelaPranjeZuba = new Vector3(50f,50f,50f);
        public static Vector3 rotModelaPranjeZuba = new Vector3(5f,-180f,0);

        public static bool vratiMeNaDijalogSpavanja = false;

        //VARIJABLE
		public static int level =1;//ne diraj!

        public static int maksimalniLevel = 30;

		//	BIBLIOTEKE 

		public static bool Chartboost = false;
		// dijalozi
		public static bool dialogActive = false;
		public static bool sleepDialogActive = false;
		public static bool drawerActive = false;

		//	pregled celog banera

		public static bool fullscreenActive = false;


		public static bool blokirajPaljenjeKamereZbogSnimanja = false;

		// snimanje
		public static bool podrzanoSnimanje = false;
		public static bool zabranaKlika = false;
		public static bool mazisAvatara = false;
		// animacija avatara pri prevodjenju medju sobama
		public static bool RasteSad =false;
		public static bool spavaAvatar =false;
		public static bool aktivanBubble=false;
		public static bool toTiredIzMiniGames=false;

        	// 0.4.2
		public static bool moguNotifikacije = true;
		public static bool notifDozvojene = true;

		// 0.4.3
		public static bool muzika = true;
        public static bool upaliVolumeEkran = false;
        

		// MiniIgrice
		public static bool izMiniIgrica = false;
		public static bool upaliMikrofonGlavnaScena=false;
		public static bool upaliShopIzBojanke=false;
        public static bool prikaziSpecial=true;

        // Verzije igrice
        public static bool imaUpdate = false;

		//	PROMENLJIVE ZA COINS - otvaranje donjeg menija

		public static bool shopIzFrizidera = false; // otvori donji meni
		public static bool promenioOutFit = false; // ukljuci se u glavnoj
		public static bool posleLevelUp = false; // nakon level upa se ugasi BioKuhanje

		public static bool dressUpSobaAktivna = false;
		//	Promenljive za sobe
		public static int prethodnaSoba = 0; //0 je cancel opcija za im visak
		public static int kojaSoba=0;
        /// <summary>
        /// Example: 12 * 3 = 36.
        /// </summary>
        public static int vremePovecanjaSpavanja1 = 12 * 3;//posto je default broj za dnevni san()12 h) pomnozim sa 3 da dobijem 36, sve kako bih u povecaj naso sputva za x sati a nebih isto dobio 36,
        /// <summary>
        /// Starts equal to vremePovecanjaSpavanja1, which is 36.
        /// </summary>
        public static int konacnoVremePovecanjaSpavanja = 12 * 3;
		//	PROMENLJIVE ZA NOVCE
		public static int brojKoina = 100;//default
		public static int brojDijamanata = 100;//default

		//BUBBLE promenljive		start
		public static bool uPranjeZubaJe = false;
		
		/// <summary>
		/// Six separate flags declared on one line, all starting false.
		/// </summary>
		public static bool smorenJe =false,gladanJe =false,pishkiMuSe =false,umoranJe =false,prljavJe =false,prljaviZubi=false;
		//BUBBLE promenljive		end	
		
		public static bool igraoBojankice =false;


		public static  int brojDijamanataZaBudjenje = 1;

		//MINI GAMES PROMENLJIVE
		public static bool poceoMiniIgricu=false;
		public static bool odigraoMiniIgricu = false;
		public static bool namestioDragulje=false;
		public static  float vremePaljenjaMiniIgrice = 0;//pamti vreme kad je ukljucena mini.igrica
		public static  float vremePaljenjaBojankice = 0;//pamti vreme kad je ukljucena mini.igrica
		/// <summary>
		/// Counts mini game rounds played during the session.
		/// </summary>
		public static  int brojacPartijaMiniGames=0;//Za superSurprise u mGames

		public static bool otkljucaniSviItemi=false;
		public static bool otkljucaniSviItemiDressUp=true;// uvek ukljuceno true, da bi isli svi dress up-ovi i ne bi bile zakljucane neke od buducih opcija
		public static bool fullGame=false;
		//Promenljiva koja se aktivira kada uradis bilo šta na primer jednom se aktivira kada se promeni dekor sobe
		public static bool promenioDecorSobe=false;

        // REKLAME U SESIJI
        public static bool imaVideoReklame = false;
        //OGLAS TABLICA VARIJABLE
        //promenljiva koja govori da li su admob reklame spremne da se prikazu
        public static bool spremneReklameSuAdmob = true;


        //Coins shop ili diamond shop
        public static bool coinsShop = false;
        public static bool diamondsShop = false;
        //ekvivalent valuti
        public static int[] dobitakCoinShop = new int[] { 25000, 200, 4000, 10000, 20000, 40000, 100000 };
        public static int[] dobitakDiamondsShop = new int[] {750,20,100,300,580,1500,5000};
        //ekvivalent cene u eurima
        public static int[] ceneKovcezi = new int[] { 600, 1200, 0 };

        /// <summary>
        /// These prices are display strings that include the currency sign, so they cannot be used
        /// in arithmetic.
        /// </summary>
        public static string cenaSpecialOfferC = "$4.99";
        public static string paketC1 = "$1.99";
        public static string paketC2 = "$4.99";
        public static string paketC3 = "$9.99";
        public static string paketC4 = "$19.99";
        public static string paketC5 = "$49.99";

        public static string cenaSpecialOfferD = "$4.99";
        public static string paketD1 = "$1.99";
        public static string paketD2 = "$4.99";
        public static string paketD3 = "$9.99";
        public static string paketD4 =  "$19.99";
        public static string paketD5  =   "$49.99";
        //facebook dodatni bonus
        public static int facebookLogIn = 10;
        public static int facebookInvite = 10;


		public static int brojKoinaKojiFaleDoCene =0;//kod coins shopa kada fale koji izbroji koliko fali koina da dostigne rezultat!
		// da se posle odradi bonusKod trenutne kupovine
		public static int brojDijamantaZaTrade  = 0;
		public static int brojDijamanataZaUnlockNow  = 0;
		// TRADE prices

		public static int cenaNivoaUDijamantima = 6;
		/// <summary>
		/// Example: at 80 coins per diamond, 5 diamonds cost 400 coins.
		/// </summary>
		public static int cenaDijamantaUKoinima = 80;

       //Karakteri koji mogu biti izabrani za lozinku. U IB konzoli se mogu snimiti proizvoljni karakteri a igracu se ispisu oni 
       public static char[] numpadFigures = new char[]  { '1', '2', '3', 'A', 'B', 'C', 'D', 'E', 'F' , 'G' };

     
    }
