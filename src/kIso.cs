using System;using UnityEngine;

public class kIso
{
    /// <summary>
    /// View modes count up from 0, so inserting an entry renumbers every entry after it.
    /// </summary>
    public enum _ISO_VIEW_MODE_STATE_
    {
        ISO_VIEW_MODE_IDLE			    			                        = 0,
        ISO_VIEW_MODE_LOAD                                                  ,
        ISO_VIEW_MODE_NEW_OBJECT                                            ,
        ISO_VIEW_MODE_CONFIRM_OBJECT                                        ,
        ISO_VIEW_MODE_CANCEL_OBJECT                                         ,
        ISO_VIEW_MODE_UNSELECT_OBJECT                                       ,
        ISO_VIEW_MODE_RESIZE                                                ,
        ISO_VIEW_MODE_REDESIGN                                              ,
        ISO_VIEW_MODE_REMOVE_OBJECT                                         ,
        ISO_VIEW_MODE_ADD_ANIMATED_OBJECT                                   ,
        ISO_VIEW_MODE_DESIGNING_BEGIN										,
        ISO_VIEW_MODE_DESIGNING_END	                                        ,
    }

    public const string     ISO_DENIZENS_COLLECTION_DATA                 = "Denizens";                   // General Denizen assets that can be renderered throughout the Iso world. 
	public const string     ISO_PROPSANDCLOUDS_BTN_COLLECTION_DATA 		= "PropsAndClouds";
	public const string     ISO_DESIGN_BTN_COLLECTION_DATA				= "EditorIcons";
	public const string     ISO_BUILDINGS_BTN_COLLECTION_DATA   			= "Building";			
	public const string     ISO_CROPS_BTN_COLLECTION_DATA      			= "Crops";			
	public const string     ISO_DIALOGS_COLLECTION_DATA        			= "IsoDialog";	
    public const string     ISO_SHIPPING_ASSETS                          = "ShippingAssetsPrefabs/";
    public const string     ISO_SPLASH_AND_LOADING                       = "Splash/";
	public const string     ISO_ARROWS_COLLECTION_DATA          		= "Arrows";	
	public const string     ISO_GENERAL_COLLECTION_DATA        			= "General";	
	public const string     ISO_MAIN_COLLECTION_DATA        			= "Main";	

	public const string 	ISO_FONT_ARIAL								= "ArialMT";
	public const string 	ISO_FONT_ARIAL_BOLD							= "Arial-BoldMT";
	public const string 	ISO_FONT_ARIAL_ITALIC						= "Arial-ItalicMT";
	
	// These images are used to render the various design modes that can be used to design items on the Iso World map
	public const string     ISO_DESIGN_ADD_MENU_BG             			= "design_button_holder.png";
	public const string     ISO_DESIGN_EDIT_MENU_BG            			= "design_button_holder.png";
	public const string     ISO_DESIGN_CROP_PROCESSING_BG      			= "dialog_crop_processing.png";	
	public const string     ISO_DESIGN_CROP_WILTED_BG          			= "dialog_crop_wilted.png";		
	public const string     ISO_DESIGN_CROP_PIRATED_BG         			= "dialog_crop_pirated.png";		
	public const string     ISO_DESIGN_OBJECT_MENU_BG          			= "object_info.png";				
	public const string     ISO_DESIGN_HARVESTABLE_CROP_BG              = "crop_harvest_dialog.png";       
	
	public const string     ISO_DESIGN_BTN_PLACE_NORMAL        			= "design_place.png";				// Place icon found in the Main Menu
	public const string     ISO_DESIGN_BTN_PLACE_DISABLED      			= "design_place_disabled.png";		// Place icon found in the Main Menu
	public const string     ISO_DESIGN_BTN_CANCEL_NORMAL       			= "design_cancel.png";				// Cancel icon found in the Main Menu
	public const string     ISO_DESIGN_BTN_ROTATE_NORMAL       			= "design_rotate.png";				// Rotate icon found in the Main Menu
	public const string     ISO_DESIGN_BTN_ROTATE_DISABLED     			= "design_rotate_disabled.png";		// Rotate disabled icon found in the Main Menu
	/// <summary>
	/// The confirm icon reuses the tab-anywhere image rather than a design_ image.
	/// </summary>
	public const string     ISO_DESIGN_BTN_CONFIRM_NORMAL      			= "tab_anywhere_db.png";			// Confirm icon displayed in the Info Dialog	
	public const string     ISO_DESIGN_BTN_STORE_NORMAL        			= "design_storage.png";			    // Store (confirming picking up and placed item) red icon found in the Main Menu
	public const string     ISO_DESIGN_BTN_STORE_DISABLED      			= "design_storage_disabled.png";	// Store (confirming picking up and placed item) red icon found in the Main Menu
	public const string     ISO_DESIGN_BTN_SELL_NORMAL         			= "design_sell.png";				// Sell icon found in the Main Menu
	public const string     ISO_DESIGN_BTN_SELL_DISABLED       			= "design_sell_disabled.png";		// Sell icon found in the Main Menu
	
	public const string     ISO_DESIGN_BTN_CLEAN_NORMAL        			= "cleancrop.png";					// Clean Object Driving the lawn mower as an iso object
	public const string     ISO_DESIGN_BTN_USEINSTA_NORMAL     			= "useinstagrowth.png";				// Use Insta-growth option on Info Dialog
	public const string     ISO_DESIGN_BTN_BUYINSTA_NORMAL     			= "buymoreinstagrowth.png";			// Used when no items in inventory info Dialog
	public const string     ISO_DESIGN_BTN_USEREGROW_NORMAL    			= "useregrowth.png";				// Use Re-grow option on Info Dialog
	public const string     ISO_DESIGN_BTN_BUYREGROW_NORMAL    			= "buymoreregrowth.png";			// Used when no items in inventory info Dialog
	public const string     ISO_DESIGN_BTN_REVENGE_NORMAL 				= "takerevenge.png";				//used for taking revenge on crops	if the user's crop was stolen
	
	public const string     ISO_DESIGN_OBJECT_PROGRESS_EMPTY   			= "bar_empty.png";					// Growth empty bar object
	/// <summary>
	/// This entry has no ".png" suffix because it names a sprite inside the "Main" collection, not
	/// a file.
	/// </summary>
	public const string     ISO_DESIGN_OBJECT_PROGRESS_FILL    			= "bar_fill";						// Growth fill bar sprite in sprite collection "Main"
	public const string     ISO_DESIGN_ICON_ARMY               			= "army_icon.png";					// Secondary progress bar sprite data.
	public const string     ISO_DESIGN_ICON_ENERGY             			= "energy_icon.png";				// Secondary progress bar sprite data
	public const string     ISO_DESIGN_ICON_COINS              			= "newCoin_icon.png";				// Secondary progress bar sprite data
	public const string     ISO_DESIGN_ICON_ATTACK             			= "att_icon.png";					// Secondary progress bar sprite data
	public const string     ISO_DESIGN_ICON_REPUTATION         			= "rep_icon.png";					// Secondary progress bar sprite data
	public const string     ISO_DESIGN_ICON_DEFENSE            			= "def_icon.png";					// Defense icon 
	public const string     ISO_DESIGN_ICON_INSTAGROWTH        			= "instagrowth_bottle.png";			// Insta-growth bottle when buying from market
	public const string     ISO_DESIGN_ICON_REGROWTH           			= "regrowth_bottle.png";			// Re-grow bottle when buying from market
    public const string     ISO_DESIGN_ICON_STAMINA                     = "Stamina_Icon.png";               // Stamina energy pill.

	/// <summary>
	/// Used as a timer threshold when hiding the HUD during move mode.
	/// </summary>
	public const float      ISO_HIDE_HUD_TIMER                 			= 2000f;							// During Move mode an option to hide the Hud becomes available
	public const float		ISO_TOUCH_RADIUS									= 4f;
	
	
	public const string 	ISO_OBJ_CATALOG_NAME								= "catalogName";
	public const string 	ISO_OBJ_ITEMID										= "itemId";
	public const string 	ISO_OBJ_CATALOG_TYPE								= "plist";
	public const string 	ISO_OBJ_FILENAME        							= "fileName"; 	
	public const string 	ISO_OBJ_OFFSETX                    					= "offsetX"; 		
	public const string 	ISO_OBJ_OFFSETY                    					= "offsetY"; 		
	public const string 	ISO_OBJ_PIVOTROWS                  					= "pivotRows";		
	public const string 	ISO_OBJ_DISPLAY_INFO                    			= "displayInfo"; 		
    public const string     ISO_OBJ_OWNED_COUNT                                 = "ownedCount";     
	public const string 	ISO_OBJ_X                          					= "x"; 			
	public const string 	ISO_OBJ_Y                          					= "y"; 			
	public const string 	ISO_OBJ_Z                          					= "z"; 			
	public const string 	ISO_OBJ_FLIPPED                    					= "flipped";		
	public const string 	ISO_OBJ_REGION_ID                  					= "regionId";		
	public const string 	ISO_OBJ_IS_STORED                  					= "isStored";		
	public const string 	ISO_OBJ_TIME_STAMP                 					= "timeStamp";
	public const string 	ISO_OBJ_ICON_LOCKED                					= "pp_icon_locked.png";	                                // Icon which displays on locked top pad objects.
	/// <summary>
	/// The plant icon uses the harvest image, and the harvest icon uses the same image as the rent
	/// icon.
	/// </summary>
	public const string 	ISO_OBJ_ICON_PLANT                 					= "icon_harvest.png";			
	public const string 	ISO_OBJ_ICON_HARVEST               					= "icon_rent.png";             	                                // Icon that appears on yellow beacon when ready to be harvested and collected		
	public const string     ISO_OBJ_ICON_ENERGY_HARVEST         				= "pp_energy_icon.png";			                                // Icon power plot
	public const string     ISO_OBJ_ICON_DIAMOND_HARVEST        				= "pp_diamond_icon.png";	                                    // Used on top pad power plots when ready to harvest
	public const string     ISO_OBJ_ICON_STAMINA_HARVEST        				= "pp_stamina_icon.png";			                            // Icon power plot
	public const string 	ISO_OBJ_ICON_CLEAR                 					= "icon_clean.png";             	                                //If the crop is WILTED		
	public const string 	ISO_OBJ_ICON_RENT                  					= "icon_rent.png";			
	public const string 	ISO_OBJ_ICON_PIRATED              					= "icon_pirated.png";				
	public const string 	ISO_OBJ_ICON_SOLDIER              					= "icon_thug.png";                                              // Icon that displays on a die top pad object
	public const string 	ISO_OBJ_ICON_EMBASSY               					= "embassyHover.png";           	                            //express who you are to your neighbors	
	public const string 	ISO_OBJ_ICON_ALTEROFHEROS          					= "icon_altar_of_heroes.png";                                   // All players altars, Civil + War Altar of Heroes HUD Icon.
	public const string 	ISO_OBJ_ICON_GIFT                              				= "giftIcon.png";
	
	/// <summary>
	/// Values run from 0 to 10, then jump to 12 for SOLDIER, so 11 is never assigned; the entries
	/// after SOLDIER follow on from 12.
	/// </summary>
	public enum ISO_OBJ_ICON_TYPES				
    {
        ISO_OBJ_ICON_TYPE_NONE                                                          = 0,
        ISO_OBJ_ICON_TYPE_PROGRESS                                                      ,
        ISO_OBJ_ICON_TYPE_GENERAL                                                       ,
        ISO_OBJ_ICON_TYPE_PLANT                                                         ,
        ISO_OBJ_ICON_TYPE_HARVEST                                                       ,
        ISO_OBJ_ICON_TYPE_CLEAR                                                         ,
        ISO_OBJ_ICON_TYPE_RENT                                                          ,
        ISO_OBJ_ICON_TYPE_PIRATED                                                       ,
        ISO_OBJ_ICON_TYPE_ENERGY_HARVEST                                                ,
        ISO_OBJ_ICON_TYPE_STAMINA_HARVEST                                               ,
        ISO_OBJ_ICON_TYPE_DIAMOND_HARVEST                                               ,
        ISO_OBJ_ICON_TYPE_SOLDIER                                                       = 12,
        ISO_OBJ_ICON_TYPE_ALTEROFHEROS                                                  ,
        ISO_OBJ_ICON_TYPE_EMBASSY                                                       ,
		ISO_OBJ_ICON_TYPE_GIFT                  										,	
    }
	
	/// <summary>
	/// Static and not const, so it can be changed at runtime; it holds the layer the iso camera
	/// renders.
	/// </summary>
	public static int	ISO_LAYER_ID = 8;			// Layer that iso specific items are on this is the iso camera.
	
	/// <summary>
	/// Item type ids as kServer numbers them (TYPE_DEFENSE, TYPE_BOOSTS, TYPE_SOLDIERS,
	/// TYPE_VEHICLE). Sell blocks and army items keep an owned count per instance, like vehicles.
	/// </summary>
	public const int	TYPE_SELL_BLOCK						= 2;
	public const int	TYPE_SOECIAL_PURCHASE				= 12;
	public const int	ITEM_ARMY							= 18;
	public const int	ITEM_VEHICLE						= 20;
	
	public enum _ISO_ANIMATION_TYPES_
    {
        ISO_ANIMATION_TYPE_NONE                                  = 0,	// uanimated Object
        ISO_ANIMATION_TYPE_STATIC                                ,		// Static Animation Object
        ISO_ANIMATION_TYPE_DYNAMIC                               ,		// Dynamic Animation Object	
    }
	
		
	/// <summary>
	/// Status codes count up from 0; inserting an entry renumbers every later status.
	/// </summary>
	public enum _ISO_LIB_STATUS_
    {
        ISO_STATUS_MAP_LOAD_BEGIN           = 0,
        ISO_STATUS_MAP_LOAD_END             ,
        ISO_STATUS_MAP_DRAGGING_BEGIN       ,
        ISO_STATUS_MAP_DRAGGING_END         ,
        ISO_STATUS_MAP_SCALING_BEGIN        ,
        ISO_STATUS_MAP_SCALING_END          ,
        ISO_STATUS_OBJ_ADD_BEGIN            ,
        ISO_STATUS_OBJ_ADD_FAILED           ,
        ISO_STATUS_OBJ_ADD_END              ,
        ISO_STATUS_OBJ_EDIT_BEGIN           ,
        ISO_STATUS_OBJ_EDIT_END             ,
        ISO_STATUS_OBJ_ROTATED              ,
        ISO_STATUS_OBJ_SOLD                 ,
        ISO_STATUS_OBJ_STORED               ,
	    ISO_STATUS_OBJ_SELECTED             ,
        ISO_STATUS_OBJ_UNSELECTED           , 
	    ISO_STATUS_OBJ_VALID                ,
	    ISO_STATUS_OBJ_INVALID              ,
        ISO_STATUS_TOUCHES_BEGAN            ,                                              
	    ISO_STATUS_IDLE                     ,
	    ISO_VIEW_MODE_DESIGNING_BEGIN       ,
	    ISO_VIEW_MODE_DESIGNING_END         ,
	    ISO_STATUS_POP_UP_CLICKED           ,
	    ISO_STATUS_OBJ_HIDE                 ,
	    ISO_STATUS_TOUCHES_ENDED            ,
        ISO_STATUS_TOWN_BTN_CLICKED         ,
        ISO_STATUS_OBJ_IS_DRAGGING          ,
        ISO_STATUS_OBJ_DRAGGING_END         ,
    }

    public enum ISO_DLG_TYPES
    {
        ISO_DLG_NONE                                                    = 0,
        ISO_DLG_ADD                                                     = 1,
        ISO_DLG_EDIT                                                    = 2,
        ISO_DLG_INFO                                                    = 3,
    }
	
	/// <summary>
	/// Farm states have explicit values 0 to 7; the power plot values follow straight after WILTED.
	/// </summary>
	public enum _ISO_FARM_STATES_
	{
	    ISO_FARM_EMPTY                                                  = 0,
		ISO_FARM_SEEDED                                                 =1,
		ISO_FARM_GROW_STATE_1                                           =2,
		ISO_FARM_GROW_STATE_2                                           =3,	
		ISO_FARM_FULL_GROWN                                             =4,
		ISO_FARM_WILTED                                                 =5,
        ISO_POWER_PLOT_LOCKED                                           =6,
        ISO_POWER_PLOT_NOT_PURCHASED                                    =7,
	}

	public class Bounds_Collision_Info
    {
		public float left;
		public float right;
		public float top;
		public float bottom;
	};
	
	//CONSTANTS	
	public class ISO_MAP_BOUNDARY_POINTS
	{
		public Vector2 top;
		public Vector2 left;
		public Vector2 right;
        public Vector2 bottom; 
	}
	
	/// <summary>
	/// Null until assigned somewhere, unlike isoMapBoundaryPoints, which is created when the class
	/// is first used.
	/// </summary>
	public static Bounds_Collision_Info		boundsCollisionInfo;
	public static ISO_MAP_BOUNDARY_POINTS	isoMapBoundaryPoints = new ISO_MAP_BOUNDARY_POINTS();
	
	/// <summary>
	/// Maps item type ids to sprite collection names; every listed type, including the literal key
	/// 1, resolves to "General".
	/// </summary>
	public static readonly System.Collections.Generic.Dictionary<int, string> ISO_TYPES = new System.Collections.Generic.Dictionary<int, string>(){
		{ 1, ISO_GENERAL_COLLECTION_DATA },  
		{ (int)kServer.TYPE_REAL_ESTATE, ISO_GENERAL_COLLECTION_DATA },
		{ (int)kServer.TYPE_FARM_PLOTS, ISO_GENERAL_COLLECTION_DATA },
	};

    /// <summary>
    /// Starts empty and is mutable, so crop entries must be added at runtime before they can be
    /// looked up.
    /// </summary>
    public static System.Collections.Generic.Dictionary<int, string> CROP_TYPES = new System.Collections.Generic.Dictionary<int, string>() { };
}
