/*
 * Drives a cascading car filter with four spinners (make, model, body type, generation) that feed
 * one result list. Each spinner list ends with a placeholder entry whose name is an upper-cased
 * resource string. Each ItemSelected handler stores the chosen entry in a selected field, refills
 * the next spinner down and requeries the list. Choosing the make, model or body type placeholder
 * empties the list and shows the no-cars message; the generation placeholder chooses none.
 * UpdateCarList picks its CarManager query from the selected fields. OnStart and OnStop report the
 * screen to analytics.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using BugSense;
using TorriRel.Adapters;
using TorriRel.BL.Managers;
using Google.Analytics.Tracking;

namespace TorriRel.Androids.Screens
{
	[Activity (Label = "Cars", ScreenOrientation = ScreenOrientation.Portrait)]
    public class CarsScreen : Activity
	{
		protected CarListAdapter carList;
		protected IList<BL.Car> cars;
		protected IList<BL.Make> makes;
		protected IList<BL.Model> models;
		protected IList<BL.VersionGeneral> versions;
		protected IList<BL.Generation> generations;
		protected TextView title;
		protected TextView selectCar;
		protected BL.Model selectedModel;
		protected BL.VersionGeneral selectedVersion;
		protected BL.Generation selectedGeneration;
		protected ListView carListView;
		protected ImageButton leftTopMenu;
		protected Spinner modelSpinner;
		protected Spinner makeSpinner;
		protected Spinner versionSpinner;
		protected Spinner generationSpinner;
		public int Screen;
		/// <summary>
		/// UpdateGenerationSpinner sets this to 1 when the chosen model has generations and to 0
		/// otherwise.
		/// </summary>
		public int hasGenerations;
		/// <summary>
		/// Static, so the chosen make is shared by every instance of this screen and outlives it.
		/// InitMakeSpinner resets it to the make placeholder.
		/// </summary>
		static BL.Make selectedMake = null;
		protected ListViewAdapter adapter;
		protected string country;
		/// <summary>
		/// Placeholder entry appended to the model list each time that list is rebuilt. Its name is
		/// the upper-cased model resource string that the placeholder checks compare against.
		/// </summary>
		protected BL.Model modelPlaceholder;
		/// <summary>
		/// Placeholder entry for the body type list; it plays the same role as the model
		/// placeholder.
		/// </summary>
		protected BL.VersionGeneral versionPlaceholder;
		protected TextView noCarText;

		protected override void OnCreate(Android.OS.Bundle bundle)
		{
            base.OnCreate(bundle);
			SetContentView(Resource.Layout.Cars);
			
			title = FindViewById<TextView>(Resource.Id.taskbarText);
			selectCar = FindViewById<TextView>(Resource.Id.selectCarText);
			var font = Typeface.CreateFromAsset(Assets, "fonts/ProximaNova-Regular.otf");
			title.SetTypeface(font, TypefaceStyle.Normal);
			selectCar.SetTypeface(font, TypefaceStyle.Normal);
			// The region code is compared with "PL" to decide whether model and body type names
			// are rewritten.
			country = System.Globalization.RegionInfo.CurrentRegion.ToString();
			carListView = FindViewById<ListView> (Resource.Id.carsListView);
			makeSpinner = FindViewById<Spinner>(Resource.Id.makeSpinner);
			modelSpinner = FindViewById<Spinner>(Resource.Id.modelSpinner);
			versionSpinner = FindViewById<Spinner>(Resource.Id.versionSpinner);
			generationSpinner = FindViewById<Spinner>(Resource.Id.generationSpinner);
			noCarText = FindViewById<TextView>(Resource.Id.noCarsText);
			// Stays hidden until UpdateGenerationSpinner finds generations after a body type is
			// chosen.
			generationSpinner.Visibility = Android.Views.ViewStates.Gone;
			modelPlaceholder = new BL.Model();
			modelPlaceholder.Modelname = GetString(Resource.String.s_MODEL).ToUpper();
			models = new List<BL.Model>();
			versions = new List<BL.VersionGeneral>();
			versionPlaceholder = new BL.VersionGeneral();
			versionPlaceholder.Name = GetString(Resource.String.s_VERSION).ToUpper();
			
			// InitMakeSpinner selects the make placeholder. The later Init calls only attach
			// handlers, so the lower spinners have no items until a make is chosen.
			InitMakeSpinner();
			InitModelSpinner();
			InitVersionSpinner();
			InitGenerationSpinner();
			
			ImageButton favoritesButton = FindViewById<ImageButton>(Resource.Id.favoritesButton);
			favoritesButton.Click += delegate
			{
				Intent intent = new Intent();
				intent.SetClass(this, typeof(FavoritesScreen));
				// ReorderToFront brings an existing favourites activity forward instead of
				// stacking a new copy.
				intent.AddFlags(ActivityFlags.ReorderToFront);
				StartActivity(intent);
			};

			if (carListView != null)
			{
                carListView.ItemClick += delegate(object sender, AdapterView.ItemClickEventArgs e)
                {
                    var detailIntent = new Intent(this, typeof(CarDetailsScreen));

                    // The position indexes the cars field, the same list the current
                    // ListViewAdapter was built on, so the tapped row maps to its car. The ID is
                    // passed under the key "CarID".
                    detailIntent.PutExtra("CarID", cars[e.Position].ID);

                    StartActivity(detailIntent);
                };
			}

		}
		
		private void InitGenerationSpinner()
		{
			generationSpinner.Enabled = true;
			
			generationSpinner.ItemSelected +=  delegate(object sender, AdapterView.ItemSelectedEventArgs e)
			{
				// The placeholder, last in the list, chooses no generation.
				selectedGeneration = e.Position < generations.Count - 1 ? generations[e.Position] : null;
				// The handler already runs on the UI thread, so RunOnUiThread runs the lambda at
				// once. UpdateCarList sees the chosen generation and runs the three-argument
				// query. Clearing the generation afterwards makes later model or body type changes
				// fall back to queries without one.
				RunOnUiThread(() => {
					UpdateCarList();
					selectedGeneration =null;
				});
				
			};
		}
		
		private void InitVersionSpinner()
		{
			
			versionSpinner.ItemSelected +=  delegate(object sender, AdapterView.ItemSelectedEventArgs e)
			{
				selectedVersion = versions[e.Position];
				RunOnUiThread(() => {
					// The generation spinner is refilled for the new body type before the list is
					// requeried.
					UpdateGenerationSpinner();
					UpdateCarList();
				});
				
			};
		}
		
		private void InitModelSpinner()
		{
			// Starts disabled; UpdateModelSpinner enables it once a make is chosen.
			modelSpinner.Enabled = false;
			
			modelSpinner.ItemSelected +=  delegate(object sender, AdapterView.ItemSelectedEventArgs e)
			{
				selectedModel = models[e.Position];
				RunOnUiThread(() => {
					UpdateVersionSpinner();
					UpdateCarList();
				});
				
			};
		}
		
		
		private void InitMakeSpinner()
		{
			generationSpinner.Visibility = Android.Views.ViewStates.Gone;
			// The placeholder is appended last, and every name, the placeholder included, is
			// upper-cased, so later comparisons against GetString(...).ToUpper() recognise it.
			// Example: if three makes come back, the placeholder becomes index 3 and is the
			// initial selection.
			makes = MakeManager.GetMakes();
			BL.Make make = new BL.Make();
			make.Makename = GetString(Resource.String.s_MAKE);
			makes.Add(make);
			
			for(int i=0; i<makes.Count;i++)
			{
				makes[i].Makename = makes[i].Makename.ToUpper();
			}
			
			if (makes.Count != 0)
			{
				selectedMake = makes[(makes.Count() - 1)];
				ArrayAdapter<BL.Make> adapter = new ArrayAdapter<BL.Make> (this, Resource.Layout.spinner_item, makes);
				adapter.SetDropDownViewResource (Resource.Layout.spinner_dropdown_item);
				
				makeSpinner.Adapter = adapter;
				makeSpinner.Visibility = Android.Views.ViewStates.Visible; 
				makeSpinner.SetSelection(makes.Count - 1);
				makeSpinner.ItemSelected +=  delegate(object sender, AdapterView.ItemSelectedEventArgs e)
				{
					
					selectedMake =  makes[e.Position];
					
					RunOnUiThread(() => {
						// Only the model spinner is refilled here; the car list is requeried by
						// the lower handlers.
						UpdateModelSpinner();
					});
					
				};
			}
			else 
			{
				makeSpinner.Visibility = Android.Views.ViewStates.Invisible;
			}
		}
		
		protected void UpdateCarList()
		{
			// If any level still shows its placeholder, the current list is emptied and rebound.
			// selectedMake, selectedModel and selectedVersion are all read here before any null
			// check, so each must be non-null.
			if(selectedMake.Makename == GetString(Resource.String.s_MAKE).ToUpper() || selectedModel.Modelname == GetString(Resource.String.s_MODEL).ToUpper() || selectedVersion.Name == GetString(Resource.String.s_VERSION).ToUpper())
			{
				if(cars != null)
				{
					cars.Clear();
					carListView.Adapter = new ListViewAdapter (this, cars);
				}
			}
			else
			{
				// Branches are tried in this order: model and body type while no generation is
				// chosen; model, body type and generation; model only; make only; generation
				// only. Example: model and body type chosen, no generation gives
				// GetCars(selectedModel, selectedVersion). If no branch matches, cars keeps
				// its previous value and is rebound as it is.
				if(selectedModel != null && selectedVersion != null && selectedGeneration == null)
				{
					cars =  CarManager.GetCars(selectedModel, selectedVersion);
				}
				else if(selectedModel != null && selectedVersion != null && selectedGeneration != null)
				{
					cars =  CarManager.GetCars(selectedModel, selectedVersion, selectedGeneration);
				}
				else if(selectedModel != null)
				{
					cars =  CarManager.GetCars(selectedModel);
				}
				else if(selectedMake != null)
				{
					cars = CarManager.GetCars(selectedMake);
				}
				else if(selectedGeneration != null)
				{
					cars = CarManager.GetCars(selectedGeneration);
				}
				
				carListView.Adapter = new ListViewAdapter (this, cars);
			}
		}
		
		protected void UpdateModelSpinner()
		{
			if(selectedMake != null)
			{
				
				// With the make placeholder chosen, the model list is reduced to its placeholder
				// and the no-cars message is shown.
				if(selectedMake.Makename == GetString(Resource.String.s_MAKE).ToUpper())
				{
					 
					noCarText.Visibility = Android.Views.ViewStates.Visible; 
					
					if(models != null)
					{
						models.Clear();
					}
					
					models.Add(modelPlaceholder);
					ArrayAdapter<BL.Model> adapter = new ArrayAdapter<BL.Model> (this, Resource.Layout.spinner_item, models);
					adapter.SetDropDownViewResource (Resource.Layout.spinner_dropdown_item);
					modelSpinner.Adapter = adapter;
				}
				else
				{
					noCarText.Visibility = Android.Views.ViewStates.Gone;
					// Outside region PL, model names for two specific makes get an English word
					// put in. Make names are already upper-case from InitMakeSpinner. The rewrite
					// runs only when IndexOfAny finds one of the word's letters at index 0, that
					// is, when the name's first character is any of those letters. Regex.Replace
					// then replaces every occurrence in the name.
					models = ModelManager.GetModels(selectedMake);
					for(int i=0; i<models.Count; i++)
					{
						models[i].Modelname = models[i].Modelname.ToUpper();
						
						if(country != "PL")
						{
							if(selectedMake.Makename == "BMW")
							{
								string polska = "SERIA";
								if(models[i].Modelname.IndexOfAny(polska.ToCharArray()) == 0)
								{
									models[i].Modelname = Regex.Replace(models[i].Modelname, polska, "SERIES");
								}
							}
							
							if(selectedMake.Makename == "MERCEDES")
							{
								string polska = "KLASA";
								if(models[i].Modelname.IndexOfAny(polska.ToCharArray()) == 0)
								{
									models[i].Modelname = Regex.Replace(models[i].Modelname, polska, "CLASS");
								}
							}
						}
					}
					
					// The placeholder goes last and is selected, so a new make starts with no
					// model chosen.
					models.Add(modelPlaceholder);
					ArrayAdapter<BL.Model> adapter = new ArrayAdapter<BL.Model> (this, Resource.Layout.spinner_item, models);
					adapter.SetDropDownViewResource (Resource.Layout.spinner_dropdown_item);
					
					modelSpinner.Adapter = adapter;
					modelSpinner.SetSelection(models.Count - 1); 
				}
				
				if(models != null)
				{
					modelSpinner.Enabled = true;
				} 
				else 
				{
					modelSpinner.Enabled = false;
				}
			}
		}
		
		protected void UpdateVersionSpinner()
		{
			// Any model change hides the generation spinner until a body type is chosen again.
			generationSpinner.Visibility = Android.Views.ViewStates.Gone;
			if(selectedModel != null)
			{
				// If either higher level is on its placeholder, the body type list is reduced to
				// its own placeholder.
				if(selectedMake.Makename == GetString(Resource.String.s_MAKE).ToUpper() || selectedModel.Modelname == GetString(Resource.String.s_MODEL).ToUpper())
				{
					if(versions != null)
					{
						versions.Clear();
					}
					noCarText.Visibility = Android.Views.ViewStates.Visible;
					versions.Add(versionPlaceholder);
					ArrayAdapter<BL.VersionGeneral> adapter = new ArrayAdapter<BL.VersionGeneral> (this, Resource.Layout.spinner_item, versions);
					adapter.SetDropDownViewResource (Resource.Layout.spinner_dropdown_item);
					versionSpinner.Adapter = adapter;
				}
				else
				{
					noCarText.Visibility = Android.Views.ViewStates.Gone;
					// Body types come from the model's cars rather than from a direct lookup. The
					// cast requires GetCars to return a List<BL.Car> at runtime; otherwise it
					// throws InvalidCastException.
					versions = VersionGeneralManager.GetFilteredVersions((List<BL.Car>)CarManager.GetCars(selectedModel));
					for(int i=0; i<versions.Count; i++)
					{
						versions[i].Name = versions[i].Name.ToUpper();

						// Outside PL, three exact upper-cased names are replaced with English
						// labels; all other names are kept.
						if (country != "PL") {
							if(versions[i].Name == "DOSTAWCZE")
							{
								versions[i].Name = "DELIVERY TRUCK";
							}
							else if(versions[i].Name == "KOMBI")
							{
								versions[i].Name = "COMBI";
							}
							else if(versions[i].Name == "TERENOWY")
							{
								versions[i].Name = "OFF-ROAD";
							}
						}
					}

					versions.Add(versionPlaceholder);
					ArrayAdapter<BL.VersionGeneral> adapter = new ArrayAdapter<BL.VersionGeneral> (this, Resource.Layout.spinner_item, versions);
					adapter.SetDropDownViewResource (Resource.Layout.spinner_dropdown_item);
					
					versionSpinner.Adapter = adapter;
					versionSpinner.SetSelection(versions.Count - 1);
				}
			} 
			
			if(versions != null)
			{
				versionSpinner.Enabled = true;
			} 
			else 
			{
				versionSpinner.Enabled = false;
			}
		}
		
		protected void UpdateGenerationSpinner()
		{
			if(selectedVersion != null)
			{
				// Choosing the body type placeholder hides the generation spinner and shows the
				// no-cars message.
				if(selectedVersion.Name == GetString(Resource.String.s_VERSION).ToUpper())
				{	
					noCarText.Visibility = Android.Views.ViewStates.Visible;
					generationSpinner.Visibility = Android.Views.ViewStates.Gone;
				}
				else
				{
					noCarText.Visibility = Android.Views.ViewStates.Gone;
					if(generations != null)
					{
						generations.Clear();
					}
					
					// Generations are loaded for the whole model; they are not narrowed by the
					// chosen body type.
					generations = GenerationManager.GetGenerations(selectedModel);
					// The placeholder goes last and is selected, so a new body type starts with no
					// generation chosen.
					generations.Add(new BL.Generation { Generationname = GetString(Resource.String.s_GENERATION) });
					
					for(int i=0; i<generations.Count; i++)
					{
						generations[i].Generationname = generations[i].Generationname.ToUpper();
					}
					ArrayAdapter<BL.Generation> adapter = new ArrayAdapter<BL.Generation> (this, Resource.Layout.spinner_item, generations);
					adapter.SetDropDownViewResource (Resource.Layout.spinner_dropdown_item);
					generationSpinner.Adapter = adapter;
					generationSpinner.SetSelection(generations.Count - 1);
					
					// Flag 1 shows the spinner. Flag 0 hides it.
					if(generations.Count > 1 && selectedVersion.Name != GetString(Resource.String.s_VERSION).ToUpper())
					{
						hasGenerations = 1;
						generationSpinner.Enabled = true;
						generationSpinner.Visibility = Android.Views.ViewStates.Visible;
					} 
					else 
					{
						hasGenerations = 0;
						generationSpinner.Enabled = false;
						generationSpinner.Visibility = Android.Views.ViewStates.Gone;
					}
				}
			}
		}
		
		/// <summary>
		/// Each accessor reads the current selection directly and requires it to be non-null.
		/// </summary>
		public int getMake()
		{
			return selectedMake.ID;
		}
		
		public string getMakeText()
		{
			return selectedMake.Makename;
		}
		
		public string getModelText()
		{
			return selectedModel.Modelname;
		}
		
		public string getGenerationText()
		{
			// The generation handler resets selectedGeneration to null right after its list
			// refresh, so it is set only during that refresh.
			return selectedGeneration.Generationname;
		}
		
		public int getScreenType()
		{
			// Always returns 0.
			return 0;
		}
		
		protected override void OnStart ()
		{
			base.OnStart ();
			// Reports the screen visit to Google Analytics and sets the local dispatch period to 5
			// seconds, so queued hits are sent at that interval.
			EasyTracker.GetInstance (this).ActivityStart (this);
			GAServiceManager.Instance.SetLocalDispatchPeriod (5);
		}
		
		protected override void OnStop ()
		{
			base.OnStop ();
			// Paired with ActivityStart, so the tracker knows when the screen leaves view.
			EasyTracker.GetInstance (this).ActivityStop (this);
		}
	}
}
