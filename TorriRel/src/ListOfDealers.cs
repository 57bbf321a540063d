/*
 * Holds a fixed, in-memory dealer table and picks out the dealers of one car make by numeric make
 * id. Dealers builds its table in the constructor: the parameterless one lists dealers per city
 * with email and phone, and the int overload lists one general row per make with empty email and
 * city. getDealer filters whichever table was built by exact make id and returns a new list in
 * table order. ListOfDealers is a list screen that fills itself from a fixed string array and also
 * fetches the make-20 dealers.
 */
using System;
using System.Linq;
using Android.App;
using Android.OS;
using System.Collections.Generic;
using TorriRel.Adapters;
using TorriRel.BL;
using Android.Widget;

namespace TorriRel
{

	
	[Activity (Label = "BasicTable", Icon="@drawable/icon")]
	public class ListOfDealers : ListActivity
	{

		protected string[] items;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			items = new string[] { "Vegetables", "Fruits", "Flower Buds", "Legumes", "Bulbs", "Tubers"};


			Dealers dealers = new Dealers ();
			// On the default table, make id 20 gives the eight Nissan rows.
			List<Dealer> listDealers = dealers.getDealer (20);

			for (int i =0; i<listDealers.Count; i++) {
			
			
			}
			
			// Shows the fixed items array, one string per row, with the platform's one-line row
			// layout.
			ListAdapter = new ArrayAdapter<String> (this, Android.Resource.Layout.SimpleListItem1, items);
		}
	}

	/// <summary>
	/// Wraps one dealer array chosen at construction, and every query runs against that array only,
	/// so the two constructors give different answers for the same make id.
	/// </summary>
	public class Dealers
	{
		/// <summary>
		/// Set once in a constructor; getDealer reads it but never changes it.
		/// </summary>
		Dealer[] dealers;


		public Dealers ()
		{
			// Each row is make id, make name, email, phone and city. A make appears once per
			// location, and one city can repeat for a make, as Kraków does for Nissan and Suzuki.
			// Make ids are the same key as in the int constructor's table, for example 20 is
			// Nissan in both.
			dealers = new Dealer[]{ 		new Dealer (6,"Fiat", "fiat.warszawa@dealer.example",  "(22) 555 01 01","Warszawa"),
											new Dealer (7,"Ford", "ford.katowice@dealer.example",  "(22) 555 01 01","Katowice"),
											new Dealer (7,"Ford", "ford.krakowpowstancow@dealer.example",  "(22) 555 01 01","Kraków"),
		                                    new Dealer (7,"Ford", "ford.warszawa@dealer.example",  "(22) 555 01 01","Warszawa"),
		                                    new Dealer (10,"Hyundai", "hyundai.krakowjasnogorska@dealer.example", "(22) 555 01 01","Kraków"),
		                                    new Dealer (10,"Hyundai", "hyundai.warszawa@dealer.example",  "(22) 555 01 01","Warszawa"),
		                                    new Dealer (64,"Infiniti", "infiniti.katowice@dealer.example", "(22) 555 01 01","Katowice"),
		                                    new Dealer (64,"Infiniti", "infiniti.warszawa@dealer.example",  "(22) 555 01 01","Warszawa"),
		                                    new Dealer (19,"Mitsubishi", "mitsubishi.bielsko@dealer.example",  "(22) 555 01 01","Bielsko-Biała"),
		                                    new Dealer (19,"Mitsubishi", "mitsubishi.dabrowa@dealer.example",  "(22) 555 01 01","Dąbrowa Górnicza"),
		                                    new Dealer (19,"Mitsubishi", "mitsubishi.katowice@dealer.example",  "(22) 555 01 01","Katowice"),
		                                    new Dealer (19,"Mitsubishi", "mitsubishi.warszawa@dealer.example",  "(22) 555 01 01","Warszawa"),
		                                    new Dealer (20,"Nissan",   "mitsubishi.warszawa@dealer.example",  "(22) 555 01 01","Warszawa"),
		                                    new Dealer (20,"Nissan", "nissan.bielsko@dealer.example",  "(22) 555 01 01","Bielsko-Biała"),
		                                    new Dealer (20,"Nissan", "nissan.chorzow@dealer.example",  "(22) 555 01 01","Chorzów"),
		                                    new Dealer (20,"Nissan", "nissan.dabrowa@dealer.example",   "(22) 555 01 01","Dąbrowa Górnicza"),
		                                    new Dealer (20,"Nissan", "nissan.krakowjasnogorska@dealer.example", "(22) 555 01 01","Kraków"),
		                                    new Dealer (20,"Nissan", "nissan.krakowpowstancow@dealer.example",  "(22) 555 01 01","Kraków"),
		                                    new Dealer (20,"Nissan", "nissan.tychy@dealer.example", "(22) 555 01 01","Tychy"),
		                                    new Dealer (20,"Nissan", "nissan.warszawa@dealer.example", "(22) 555 01 01","Warszawa"),
		                                    new Dealer (27,"SEAT", "seat.warszawa@dealer.example",  "(22) 555 01 01","Warszawa"),
		                                    new Dealer (30,"Suzuki", "suzuki.krakowjasnogorska@dealer.example", "(22) 555 01 01","Kraków"),
		                                    new Dealer (30,"Suzuki", "suzuki.krakowpowstancow@dealer.example", "(22) 555 01 01","Kraków"),
		                                    new Dealer (30,"Suzuki", "suzuki.bielsko@dealer.example", "(22) 555 01 01","Bielsko-Biała"),
		                                    new Dealer (30,"Suzuki", "suzuki.chorzow@dealer.example", "(22) 555 01 01","Chorzów"),
		                                    new Dealer (30,"Suzuki", "suzuki.dabrowa@dealer.example", "(22) 555 01 01","Dąbrowa Górnicza"),
		                                    new Dealer (30,"Suzuki", "suzuki.warszawa@dealer.example", "(22) 555 01 01","Warszawa")								};
		}
		/// <summary>
		/// Builds one row per make with an empty email and city; the id argument does not change
		/// which rows are built, and each row carries one of two phone numbers.
		/// </summary>
		public Dealers(int id) 
		{
			dealers = new Dealer[]{ 		new Dealer (74,"Abarth", "" , "(22) 555 02 02" , ""),
											new Dealer (0,"Alfa Romeo", "" , "(22) 555 02 02" ,""),
											new Dealer (1,"Audi", "" , "(22) 555 02 02" , ""),
											new Dealer (2,"BMW", "", "(22) 555 02 02" , ""),
											new Dealer (37,"Chevrolet", "", "(22) 555 02 02" , ""),
		                                    new Dealer (4,"Citroen", "", "(22) 555 02 02" , ""),
		                                    new Dealer (6,"Fiat", "" , "(22) 555 01 01" , ""),
		                                    new Dealer (7,"Ford", "", "(22) 555 01 01" , ""),
		                                    new Dealer (9,"Honda", "", "(22) 555 02 02" , ""),
		                                    new Dealer (10,"Hyundai", "", "(22) 555 01 01" , ""),
		                                    new Dealer (64,"Infiniti", "", "(22) 555 01 01" , ""),
		                                    new Dealer (35,"Isuzu", "", "(22) 555 02 02" , ""),
		                                    new Dealer (11,"Jaguar", "", "(22) 555 02 02" , ""),
		                                    new Dealer (12,"Jeep", "", "(22) 555 02 02" , ""),
		                                    new Dealer (13,"Kia", "", "(22) 555 02 02" , ""),
		                                    new Dealer (14,"Lancia",   "", "(22) 555 02 02" ,""),
		                                    new Dealer (47,"Land Rover", "", "(22) 555 02 02" , ""),
		                                    new Dealer (15,"Lexus", "", "(22) 555 02 02" , ""),
		                                    new Dealer (67,"Lotus", "", "(22) 555 02 02" , ""),
		                                    new Dealer (17,"Mazda", "", "(22) 555 02 02" , ""),
		                                    new Dealer (18,"Mercedes", "" , "(22) 555 02 02" ,""),
		                                    new Dealer (51,"Mini", "", "(22) 555 02 02" , ""),
		                                    new Dealer (19,"Mitsubishi", "", "(22) 555 01 01" , ""),
		                                    new Dealer (20,"Nissan", "", "(22) 555 01 01" ,""),
		                                    new Dealer (21,"Opel", "", "(22) 555 02 02" , ""),
		                                    new Dealer (22,"Peugeot", "", "(22) 555 02 02" , ""),
		                                    new Dealer (23,"Porsche", "", "(22) 555 02 02" , ""),
		                                    new Dealer (24,"Renault", "", "(22) 555 02 02" , ""),
		                                    new Dealer (27,"SEAT", "", "(22) 555 01 01" , ""),
		                                    new Dealer (28,"Skoda", "", "(22) 555 02 02" , ""),
		                                    new Dealer (55,"Smart", "" , "(22) 555 02 02" , ""),
		                                    new Dealer (29,"Subaru", "", "(22) 555 02 02" , ""),
		                                    new Dealer (30,"Suzuki", "", "(22) 555 01 01" , ""),
		                                    new Dealer (31,"Toyota", "" , "(22) 555 02 02", ""),
		                                    new Dealer (32,"Volkswagen", "", "(22) 555 02 02" , ""),
		                                    new Dealer (33,"Volvo", "", "(22) 555 02 02" , "")								};

		}

		 /// <summary>
		 /// Returns every row whose makeId equals the argument, in table order. An id with no rows
		 /// gives an empty list, not null. ToList copies the array first, so the caller can change
		 /// the result without touching the table. On the default table, getDealer(7) returns the
		 /// three Ford rows for Katowice, Kraków and Warszawa.
		 /// </summary>
		 public List<Dealer> getDealer(int makeId)
		{


			List<Dealer> list = dealers.ToList ().FindAll(
				delegate (Dealer d)
				{
					return d.makeId == makeId;
				}
				);
		
			return list;

		}
		

	}
	/// <summary>
	/// Plain record of one dealer row with public, writable fields; the constructor takes make
	/// before email, which differs from the order the fields are declared in.
	/// </summary>
	public class Dealer
	{


		/// <summary>
		/// Key matched by Dealers.getDealer; several rows can share one id.
		/// </summary>
		public int makeId;
		public string email;
		public string phone;
		public string make;
		public string city;


		public Dealer (int makeId,string make,string email, string phone ,string city)
		{

			this.makeId = makeId;
			this.make = make;
			this.email = email;
			this.phone = phone;
			this.city=city;


		}



	}




}
