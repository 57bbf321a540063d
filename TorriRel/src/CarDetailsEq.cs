/*
 * Shows one car's details in one of three modes set by the screenType extra: technical data (1),
 * standard equipment (2) or optional equipment with prices (3). OnCreate loads the car, sets the
 * content view and its _ll container, then calls the matching fill method. All the add helpers
 * append to _ll, so _ll must be set first, and rows appear in call order. For mode 3 and any other
 * value, OnCreate loads optional equipment for categories 1 to 3 into fields that fill_optional
 * later reads. It shows the details_none layout when all three categories are empty.
 */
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
        /// <summary>
        /// The container that every header and row is appended to. It belongs to whichever layout
        /// OnCreate or noDetails set as the content view.
        /// </summary>
        protected LinearLayout                 _ll;

        protected Car                          car;
        protected String                       currency;
        protected Resources                    res;
        protected Typeface                     tf;

        /// <summary>
        /// Lists for categories 1, 2 and 3, shown under the safety, comfort and lux headings.
        /// OnCreate fills them with optional equipment; fill_standard overwrites them with standard
        /// equipment.
        /// </summary>
        protected IList<Equipment>             safetyEquipment;
        protected IList<Equipment>             comfortEquipment;
        protected IList<Equipment>             luxEquipment;
        protected LinearLayout                 rootView;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			tf = Typeface.CreateFromAsset(Assets, "fonts/ProximaNova-Regular.otf");

            // Is -1 when the intent has no CarID; the value is passed straight to CarManager.
            int idCar = Intent.Extras.GetInt("CarID", -1);

            res = Resources;
            currency = res.GetString(Resource.String.priceCurrency);
            
            // Any value other than 1 or 2, including the -1 default, takes the optional-equipment
            // branch below. Only 3 then calls a fill method, so other values show the layout with
            // no rows.
            int screenType = Intent.Extras.GetInt("screenType", -1);

            car = CarManager.GetCarFullDetailsES(idCar);

            if (screenType == 1 || screenType == 2)
            {
               // Technical and standard modes skip the equipment queries and go straight to the
               // row layout with its ll container.
               rootView = LayoutInflater.Inflate(Resource.Layout.favorites_row, null, false) as LinearLayout;
               _ll = rootView.FindViewById<LinearLayout>(Resource.Id.ll); 
               SetContentView(rootView);
            }
            else
            {
               safetyEquipment = global::TorriRel.BL.Managers.EquipmentManager.GetOptionalEquipmentForCar(car,1);
               comfortEquipment = global::TorriRel.BL.Managers.EquipmentManager.GetOptionalEquipmentForCar(car,2);
               luxEquipment = global::TorriRel.BL.Managers.EquipmentManager.GetOptionalEquipmentForCar(car,3);

               // With all three categories empty, the details_none layout is used instead.
               // fill_optional, if it is called, then adds nothing, because every count is 0.
               if (safetyEquipment.Count == 0 && comfortEquipment.Count == 0 && luxEquipment.Count == 0)
               {
                  noDetails();
               }
               else
               {
                  rootView = LayoutInflater.Inflate(Resource.Layout.favorites_row, null, false) as LinearLayout;

                  _ll = rootView.FindViewById<LinearLayout>(Resource.Id.ll);

                  SetContentView(rootView);
               }
            }

            // Runs after SetContentView, so titleText exists and _ll points at the current
            // layout's container.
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

            // Looked up in whichever layout is now the content view.
            ImageButton backButton = FindViewById<ImageButton>(Resource.Id.backButton);

            backButton.Click += (object sender, EventArgs e) =>
            {
                Finish();
            };
		}

        /// <summary>
        /// Builds the technical page as headed groups: engine, production, transmission, efficiency
        /// and dimensions. Each value comes from a label method on the car loaded in OnCreate.
        /// </summary>
        void fill_technical(int idCar)
        {
            Resources resource = Resources;
            string selectedCountry = RegionInfo.CurrentRegion.ToString();

            TextView titleText = (TextView)FindViewById(Resource.Id.titleText);
            titleText.SetText(Resource.String.engine);
            titleText.SetTypeface(tf, TypefaceStyle.Normal);

            StringBuilder sbEngine = new StringBuilder();
            // The first header joins the technicalDetails string, " - " and car.Engine.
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

            // In region PL the label is translated here rather than through resources. The exact
            // value "automatic" becomes "automatyczna" and any other value becomes "manualna". In
            // other regions the label is shown as returned. Either way the transmission row has an
            // empty right-hand side.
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

            StringBuilder sbEfficiency = new StringBuilder();
            sbEfficiency.Append(resource.GetString(Resource.String.effiency));
            addHeader(sbEfficiency.ToString());

            addRow(resource.GetString(Resource.String.fuelConsumption), car.FuelConsumptionLabel());

            // These label methods return the literal "noData" for a missing value. It is replaced
            // by the localized noData2 resource so the raw marker is not shown. Fuel consumption,
            // weight and tank have no such check and are shown as returned.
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

        /// <summary>
        /// Loads standard equipment per category and adds a heading plus one single-column row per
        /// item. An empty category is skipped entirely, heading included. This overwrites the three
        /// list fields, so any later reader sees standard equipment, not optional equipment.
        /// </summary>
        void fill_standard(int idCar)
        {
            TextView titleText = (TextView)FindViewById(Resource.Id.titleText);
            titleText.SetText(Resource.String.standardEquipment);
            titleText.SetTypeface(tf, TypefaceStyle.Normal);

            safetyEquipment = EquipmentManager.GetStandardEquipmentForCar(car, 1);

            if (safetyEquipment.Count > 0)
            {
                StringBuilder sbSafety = new StringBuilder();
                sbSafety.Append(res.GetString(Resource.String.lblEquipmentSafety));
                addHeader(sbSafety.ToString());
                
                for (int i = 0; i < safetyEquipment.Count; i++)
                {                  
                    addOneSideRow(safetyEquipment[i].Name);
                }
            }

            comfortEquipment = EquipmentManager.GetStandardEquipmentForCar(car, 2);

            if (comfortEquipment.Count > 0)
            {
                StringBuilder sbComfort = new StringBuilder();
                sbComfort.Append(res.GetString(Resource.String.lblEquipmentComfort));
                addHeader(sbComfort.ToString());

                for (int i = 0; i < comfortEquipment.Count; i++)
                {
                    addOneSideRow(comfortEquipment[i].Name);
                }
            }

            luxEquipment = EquipmentManager.GetStandardEquipmentForCar(car, 3);

            if (luxEquipment.Count > 0)
            {
                StringBuilder sbLUX = new StringBuilder();
                sbLUX.Append(res.GetString(Resource.String.lblEquipmentLux));
                addHeader(sbLUX.ToString());

                for (int i = 0; i < luxEquipment.Count; i++)
                {
                    addOneSideRow(luxEquipment[i].Name);
                }
            }
         }

        /// <summary>
        /// Reads the optional lists loaded in OnCreate instead of fetching them, so it depends on
        /// OnCreate's optional-equipment branch having run first. Each item row shows its name and
        /// its price.
        /// </summary>
        void fill_optional(int idCar)
        {
            TextView titleText = (TextView)FindViewById(Resource.Id.titleText);
            titleText.SetText(Resource.String.optionalEquipment);
            titleText.SetTypeface(tf, TypefaceStyle.Normal);

            if (safetyEquipment.Count > 0)
            {
                          
                StringBuilder sbSafety = new StringBuilder();
                sbSafety.Append(res.GetString(Resource.String.lblEquipmentSafety));
                addHeader(sbSafety.ToString());

                for (int i = 0; i < safetyEquipment.Count; i++)
                {   
                    addOptional(safetyEquipment[i].Name, safetyEquipment[i].OptionalEquipmentPrice.ToString());
                }
            }

            if (comfortEquipment.Count > 0)
            {              
                StringBuilder sbComfort = new StringBuilder();
                sbComfort.Append(res.GetString(Resource.String.lblEquipmentComfort));
                addHeader(sbComfort.ToString());

                for (int i = 0; i < comfortEquipment.Count; i++)
                {                 
                    addOptional(comfortEquipment[i].Name, comfortEquipment[i].OptionalEquipmentPrice.ToString());
                }
            }

            if (luxEquipment.Count > 0)
            {               
                StringBuilder sbLUX = new StringBuilder();
                sbLUX.Append(res.GetString(Resource.String.lblEquipmentLux));
                addHeader(sbLUX.ToString());

                for (int i = 0; i < luxEquipment.Count; i++)
                {                  
                    addOptional(luxEquipment[i].Name, luxEquipment[i].OptionalEquipmentPrice.ToString());
                }
            }
     }

        /// <summary>
        /// Headers are plain TextViews created in code: white 20sp text on the header background,
        /// indented 10 pixels on the left.
        /// </summary>
        private void addHeader(string headerString)
        {
            var header = new TextView(this);
            header.SetBackgroundResource(Resource.Drawable.textview_square_header);
            header.SetTextColor(global::Android.Graphics.Color.White);
            header.SetTextSize(ComplexUnitType.Sp, 20);
            header.SetTypeface(tf, TypefaceStyle.Normal);
            header.SetMinHeight(20);
            header.SetPadding(10,0,0,0);
            header.Text=headerString;

            _ll.AddView(header);    
        }

        /// <summary>
        /// Inflates a two-column row for a label and a value, then appends it to _ll followed by a
        /// divider at least 1 pixel high. It returns _ll, the container, not the new row.
        /// </summary>
        private LinearLayout addRow(string leftString, string rightString)
        {
            LinearLayout row = (LinearLayout)LayoutInflater.Inflate(Resource.Layout.details_row_1_choice, null, false);

            TextView leftText = row.FindViewById<TextView>(Resource.Id.leftEq);
            TextView rightText = row.FindViewById<TextView>(Resource.Id.rightEq);

            leftText.SetTypeface(tf, TypefaceStyle.Normal);
            rightText.SetTypeface(tf, TypefaceStyle.Normal);

            leftText.Text = leftString;
            rightText.Text = rightString;

            var line = new View(this);
            line.SetBackgroundResource(Resource.Drawable.textview_details_one_choice);
            line.SetMinimumHeight(1);

            _ll.AddView(row);
            _ll.AddView(line);
            return _ll;      
        }

        /// <summary>
        /// A single-column row built in code: black 18sp text, padded 6 pixels on the left and 4 at
        /// top and bottom, followed by the same divider.
        /// </summary>
        private LinearLayout addOneSideRow(string rightString)
        {
            var row = new TextView(this);
            row.SetTextColor(Android.Graphics.Color.Black);
            row.SetBackgroundResource(Resource.Drawable.textview_details_optional);
            row.SetTextSize(ComplexUnitType.Sp, 18);
            row.Text = rightString;
            row.SetTypeface(tf, TypefaceStyle.Normal);
            row.SetPadding(6,4,0,4);

            _ll.AddView(row);

            var line = new View(this);
            line.SetBackgroundResource(Resource.Drawable.textview_details_one_choice);
            line.SetMinimumHeight(1);

            _ll.AddView(line);       
            return _ll;         
        }

        /// <summary>
        /// Replaces the content view with details_none and points _ll at that layout's container,
        /// so later add calls still have a target.
        /// </summary>
        private void noDetails()
        {
            rootView = LayoutInflater.Inflate(Resource.Layout.details_none, null, false) as LinearLayout;
            _ll = rootView.FindViewById<LinearLayout>(Resource.Id.ll);
            SetContentView(rootView);

            TextView noDetails = FindViewById<TextView>(Resource.Id.noDetails);
            noDetails.SetTypeface(tf, TypefaceStyle.Normal);
        }

        /// <summary>
        /// A two-column row with the item name on the left and the price on the right. The price is
        /// followed by a space and the priceCurrency string, so a price of 1200 gives "1200 " and
        /// then the currency text.
        /// </summary>
        private LinearLayout addOptional(string rightString, string price)
        {
            LinearLayout row = (LinearLayout)LayoutInflater.Inflate(Resource.Layout.details_row_2_choices, null, false);

            TextView leftText = row.FindViewById<TextView>(Resource.Id.leftEq);
            TextView rightText = row.FindViewById<TextView>(Resource.Id.rightEq);

            leftText.SetTypeface(tf, TypefaceStyle.Normal);
            rightText.SetTypeface(tf, TypefaceStyle.Normal);

            leftText.Text = rightString;
            rightText.Text = price + " " + currency;

            var line = new View(this);
            line.SetBackgroundResource(Resource.Drawable.textview_details_one_choice);
            line.SetMinimumHeight(1);

            _ll.AddView(row);
            _ll.AddView(line);       
            return _ll;  
        }

        /// <summary>
        /// Paired with ActivityStop in OnStop, so the tracker sees both the start and the stop of
        /// this activity.
        /// </summary>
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
