using System;
using System.Globalization;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using TorriRel.BL.Managers;
using TorriRel.BL;
using Google.Analytics.Tracking;
using System.Text;
using String = System.String;
using System.Collections.Generic;

namespace TorriRel
{
	[Android.App.Activity(Label = "CarDetailsEq", ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]
    public class CarDetailsEq : Activity
    {
        protected LinearLayout                 _ll;

        protected Car                          car;
        protected String                       currency;
        protected Resources                    res;
        protected Typeface                     tf;

        protected IList<Equipment>             eq;
        protected IList<Equipment>             eq1;
        protected IList<Equipment>             eq2;
        protected LinearLayout                 v;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			tf = Typeface.CreateFromAsset(Assets, "fonts/ProximaNova-Regular.otf");

            int idCar = Intent.Extras.GetInt("CarID", -1);

            Context context = this;
            res = context.Resources;
            currency = res.GetString(Resource.String.priceCurrency);
            
            int screenType = Intent.Extras.GetInt("screenType", -1);

            car = CarManager.GetCarFullDetailsES(idCar);

            if (screenType == 1 || screenType == 2)
            {
               v = LayoutInflater.Inflate(Resource.Layout.favorites_row, null, false) as LinearLayout;
               _ll = v.FindViewById<LinearLayout>(Resource.Id.ll); 
               SetContentView(v);
            }
            else
            {
               eq = global::TorriRel.BL.Managers.EquipmentManager.GetOptionalEquipmentForCar(car,1);
               eq1 = global::TorriRel.BL.Managers.EquipmentManager.GetOptionalEquipmentForCar(car,2);
               eq2 = global::TorriRel.BL.Managers.EquipmentManager.GetOptionalEquipmentForCar(car,3);

               if (eq.Count == 0 && eq1.Count == 0 && eq2.Count == 0)
               {
                  noDetails();
               }
               else
               {
                  v = LayoutInflater.Inflate(Resource.Layout.favorites_row, null, false) as LinearLayout;

                  _ll = v.FindViewById<LinearLayout>(Resource.Id.ll);

                  SetContentView(v);
               }
            }

            if (screenType == 1)
            {
                fill_technical(idCar);
            }

            if (screenType == 2)
            {
                fill_standard(idCar);
            }

            if (screenType == 3)
            {
                fill_optional(idCar);
            }

            ImageButton backButton = FindViewById<ImageButton>(Resource.Id.backButton);

            backButton.Click += (object sender, EventArgs e) =>
            {
                Finish();
            };
		}

        void fill_technical(int idCar)
        {
            Context context = this;
            Resources resource = context.Resources;
            string selectedCountry = RegionInfo.CurrentRegion.ToString();

            TextView titleText = (TextView)FindViewById(Resource.Id.titleText);
            titleText.SetText(Resource.String.engine);
            titleText.SetTypeface(tf, 0);

            StringBuilder sbEngine = new StringBuilder();
            sbEngine.Append(resource.GetString(Resource.String.technicalDetails));
            sbEngine.Append(" - ");
            sbEngine.Append(car.Engine);
            addHeader(sbEngine.ToString());

            addRow(resource.GetString(Resource.String.cylinder), car.Cylinder.ToString());
            addRow(resource.GetString(Resource.String.cubicCapacity), car.CapacityLabel());
            addRow(resource.GetString(Resource.String.horsePower), car.HorsePowerLabel());

            StringBuilder sbProduction = new StringBuilder();
            sbProduction.Append(resource.GetString(Resource.String.production));
            addHeader(sbProduction.ToString());

            addRow(resource.GetString(Resource.String.year), car.Year.ToString());
            addRow(resource.GetString(Resource.String.model), car.ModelYear());

            StringBuilder sbGear = new StringBuilder();
            sbGear.Append(resource.GetString(Resource.String.transmission));
            addHeader(sbGear.ToString());

            if (selectedCountry == "PL")
            {
                string transmission;

                if (car.TransmissionLabel() == "automatic") 
                { transmission = "automatyczna"; }
                else
                { transmission = "manualna"; }
  
                addRow(transmission, "");
            }
            else
            {
                addRow(car.TransmissionLabel(), "");
            }

            StringBuilder sbEffiency = new StringBuilder();
            sbEffiency.Append(resource.GetString(Resource.String.effiency));
            addHeader(sbEffiency.ToString());

            addRow(resource.GetString(Resource.String.fuelConsumption), car.FuelConsumptionLabel());

            if (car.AccelerationLabel() == "noData")
            {
                addRow(resource.GetString(Resource.String.acceleration), resource.GetString(Resource.String.noData2));
            }
            else
            {
                addRow(resource.GetString(Resource.String.acceleration), car.AccelerationLabel());
            }

            if (car.MaxSpeedLabel() == "noData")
            {
                addRow(resource.GetString(Resource.String.maxSpeed), resource.GetString(Resource.String.noData2));
            }
            else
            {
                addRow(resource.GetString(Resource.String.maxSpeed), car.MaxSpeedLabel());
            }

            StringBuilder sbDimensions = new StringBuilder();
            sbDimensions.Append(resource.GetString(Resource.String.dimensions));
            addHeader(sbDimensions.ToString());

            if (car.CargoCapacityLabel() == "noData")
            {
                addRow(resource.GetString(Resource.String.cargoCapacity), resource.GetString(Resource.String.noData2));
            }
            else
            {
                addRow(resource.GetString(Resource.String.cargoCapacity), car.CargoCapacityLabel());
            }
           

            if (car.MaxLoadLabel() == "noData")
            {
                addRow(resource.GetString(Resource.String.maxLoad), resource.GetString(Resource.String.noData2));
            }
            else
            {
                addRow(resource.GetString(Resource.String.maxLoad), car.MaxLoadLabel());
            }

            addRow(resource.GetString(Resource.String.weight), car.WeightLabel());
            addRow(resource.GetString(Resource.String.tank), car.TankLabel());
        }

        void fill_standard(int idCar)
        {
            TextView titleText = (TextView)FindViewById(Resource.Id.titleText);
            titleText.SetText(Resource.String.standardEquipment);
            titleText.SetTypeface(tf, 0);

            eq = EquipmentManager.GetStandardEquipmentForCar(car, 1);

            if (eq.Count > 0)
            {
                StringBuilder sbSafety = new StringBuilder();
                sbSafety.Append(res.GetString(Resource.String.lblEquipmentSafety));
                addHeader(sbSafety.ToString());
                
                for (int i = 0; i < eq.Count; i++)
                {                  
                    addOneSideRow(eq[i].Name);
                }
            }

            eq1 = EquipmentManager.GetStandardEquipmentForCar(car, 2);

            if (eq1.Count > 0)
            {
                StringBuilder sbComfort = new StringBuilder();
                sbComfort.Append(res.GetString(Resource.String.lblEquipmentComfort));
                addHeader(sbComfort.ToString());

                for (int i = 0; i < eq1.Count; i++)
                {
                    addOneSideRow(eq1[i].Name);
                }
            }

            eq2 = EquipmentManager.GetStandardEquipmentForCar(car, 3);

            if (eq2.Count > 0)
            {
                StringBuilder sbLUX = new StringBuilder();
                sbLUX.Append(res.GetString(Resource.String.lblEquipmentLux));
                addHeader(sbLUX.ToString());

                for (int i = 0; i < eq2.Count; i++)
                {
                    addOneSideRow(eq2[i].Name);
                }
            }
         }

        void fill_optional(int idCar)
        {
            TextView titleText = (TextView)FindViewById(Resource.Id.titleText);
            titleText.SetText(Resource.String.optionalEquipment);
            titleText.SetTypeface(tf, 0);

            if (eq.Count > 0)
            {
                          
                StringBuilder sbSafety = new StringBuilder();
                sbSafety.Append(res.GetString(Resource.String.lblEquipmentSafety));
                addHeader(sbSafety.ToString());

                for (int i = 0; i < eq.Count; i++)
                {   
                    addOptional(eq[i].Name, eq[i].OptionalEquipmentPrice.ToString());
                }
            }

            if (eq1.Count > 0)
            {              
                StringBuilder sbComfort = new StringBuilder();
                sbComfort.Append(res.GetString(Resource.String.lblEquipmentComfort));
                addHeader(sbComfort.ToString());

                for (int i = 0; i < eq1.Count; i++)
                {                 
                    addOptional(eq1[i].Name, eq1[i].OptionalEquipmentPrice.ToString());
                }
            }

            if (eq2.Count > 0)
            {               
                StringBuilder sbLUX = new StringBuilder();
                sbLUX.Append(res.GetString(Resource.String.lblEquipmentLux));
                addHeader(sbLUX.ToString());

                for (int i = 0; i < eq2.Count; i++)
                {                  
                    addOptional(eq2[i].Name, eq2[i].OptionalEquipmentPrice.ToString());
                }
            }
     }

        private void addHeader(string headerString)
        {
            var hdr_1 = new TextView(this);
            hdr_1.SetBackgroundResource(Resource.Drawable.textview_square_header);
            hdr_1.SetTextColor(global::Android.Graphics.Color.White);
            hdr_1.SetTextSize(ComplexUnitType.Sp, 20);
            hdr_1.SetTypeface(tf, 0);
            hdr_1.SetMinHeight(20);
            hdr_1.SetPadding(10,0,0,0);
            hdr_1.Text=headerString;

            _ll.AddView(hdr_1);    
        }

        private LinearLayout addRow(string leftString, string rightString)
        {
            LinearLayout r_1 = (LinearLayout)LayoutInflater.Inflate(Resource.Layout.details_row_1_choice, null, false) as LinearLayout;

            TextView leftText = r_1.FindViewById<TextView>(Resource.Id.leftEq);
            TextView rightText = r_1.FindViewById<TextView>(Resource.Id.rightEq);

            leftText.SetTypeface(tf, 0);
            rightText.SetTypeface(tf, 0);

            leftText.Text = leftString;
            rightText.Text = rightString;

            var hli = new View(this);
            hli.SetBackgroundResource(Resource.Drawable.textview_details_one_choice);
            hli.SetMinimumHeight(1);

            _ll.AddView(r_1);
            _ll.AddView(hli);
            return _ll;      
        }

        private LinearLayout addOneSideRow(string rightString)
        {
            var r_1 = new TextView(this);
            r_1.SetTextColor(Android.Graphics.Color.Black);
            r_1.SetBackgroundResource(Resource.Drawable.textview_details_optional);
            r_1.SetTextSize(ComplexUnitType.Sp, 18);
            r_1.Text = rightString;
            r_1.SetTypeface(tf, 0);
            r_1.SetPadding(6,4,0,4);

            _ll.AddView(r_1);

            var hli = new View(this);
            hli.SetBackgroundResource(Resource.Drawable.textview_details_one_choice);
            hli.SetMinimumHeight(1);

            _ll.AddView(hli);       
            return _ll;         
        }

        private void noDetails()
        {
            v = LayoutInflater.Inflate(Resource.Layout.details_none, null, false) as LinearLayout;
            _ll = v.FindViewById<LinearLayout>(Resource.Id.ll);
            SetContentView(v);

            TextView noDetails = FindViewById<TextView>(Resource.Id.noDetails);
            noDetails.SetTypeface(tf, 0);
        }

        private LinearLayout addOptional(string rightString, string price)
        {
            LinearLayout r_2 = (LinearLayout)LayoutInflater.Inflate(Resource.Layout.details_row_2_choices, null, false) as LinearLayout;

            TextView leftText = r_2.FindViewById<TextView>(Resource.Id.leftEq);
            TextView rightText = r_2.FindViewById<TextView>(Resource.Id.rightEq);

            leftText.SetTypeface(tf, 0);
            rightText.SetTypeface(tf, 0);

            leftText.Text = rightString;
            rightText.Text = price + " " + currency;

            var hli = new View(this);
            hli.SetBackgroundResource(Resource.Drawable.textview_details_one_choice);
            hli.SetMinimumHeight(1);

            _ll.AddView(r_2);
            _ll.AddView(hli);       
            return _ll;  
        }

        protected override void OnStart()
        {
            base.OnStart();
        
            EasyTracker.GetInstance(this).ActivityStart(this);
   
            GAServiceManager.Instance.SetLocalDispatchPeriod(5);
        }

        protected override void OnStop()
        {
            base.OnStop();

            EasyTracker.GetInstance(this).ActivityStop(this);
        }
    }
}
