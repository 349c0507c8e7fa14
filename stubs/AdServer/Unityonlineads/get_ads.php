[
{"AdLink":"http://ads.example/Unityonlineads/ad0.png","GameLink":"https://play.google.com/store/apps/details?id=com.example.toycarapp","GameName":"Toy Car"},
{"AdLink":"http://ads.example/Unityonlineads/ad1.png","GameLink":"https://play.google.com/store/apps/details?id=com.example.truckparking","GameName":"Truck Parking"},
{"AdLink":"http://ads.example/Unityonlineads/ad2.png","GameLink":"https://play.google.com/store/apps/details?id=com.example.bikestunts","GameName":"Bike Stunts"}
]
